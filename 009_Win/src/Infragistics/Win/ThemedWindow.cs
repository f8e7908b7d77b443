using System;

using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region ThemedWindow class

	/// <summary>
	/// A class which represents themed WINDOW and its methods for drawing its various parts.
	/// </summary>
	public class ThemedWindow : ThemeItemBase
	{
		/// <summary>
		/// A flag that specifies the eanbled state of a window
		/// </summary>
		public enum WindowEnabledState
		{
			/// <summary> Indicates that the window is active </summary>
			Active=0,
			/// <summary> Indicates that the window is inactive</summary>
			Inactive=1,
			/// <summary> Indicates that the window is disabled</summary>
			Disabled=2
		};

		/// <summary>
		/// A flag that specifies whehter or not a window is minimized, maximized or in a normal state.
		/// </summary>
		public enum WindowState
		{
			/// <summary> Indicates that the window is in a normal state</summary>
			Normal=0,
			/// <summary> Indicates that the window is minimized</summary>
			Minimized=1,
			/// <summary> Indicates that the window is maximized</summary>
			Maximized=2
		};

        /// <summary>
        /// A flag that specifies the border of the frame
        /// </summary>
        public enum FramePart
        {
            /// <summary> Specifies the left border of the frame </summary>
            Left = 0,
            /// <summary> Specifies the right border of the frame </summary>
            Right = 1,
            /// <summary> Specifies the bottom border of the frame </summary>
            Bottom = 2
        };

        /// <summary>
        /// Flags that define the possible system buttons.
        /// </summary>
        public enum SystemButtonType
        {
            /// <summary>Specifies the system menu.</summary>
            SystemButton = 0,
            /// <summary>Specifies the Minimize button.</summary>
            Minimize     = 1,
            /// <summary>Specifies the Maximize button.</summary>
            Maximize     = 2,
            /// <summary>Specifies the Restore button.</summary>
            Restore      = 3,
            /// <summary>Specifies the Help button.</summary>
            Help         = 4,
            /// <summary>Specifies the Close button.</summary>
            Close        = 5
        };

        internal ThemedWindow() : base("WINDOW") { }

        #region DrawButton
        /// <summary>
        /// Returns false if themes are not supported or the item does not have any part in the theme
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method will return false if XPThemes.AreThemesSupported returns false or the 
        /// theme does not define parts for this item.
        /// </para>
        /// </remarks>
        /// <param name="buttonType"></param>
        /// <param name="buttonState"></param>
        /// <param name="isMaximizedMdiChild"></param>
        /// <param name="drawParams"></param>
        /// <param name="rect"></param>
        /// <param name="clipRect"></param>
		public bool DrawButton(ThemedWindow.SystemButtonType buttonType, 
			ButtonState buttonState, bool isMaximizedMdiChild, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			UIElementButtonState winButtonState = XPThemes.ElementButtonStateFromButtonState(buttonState);

            return this.DrawButton(buttonType, winButtonState, isMaximizedMdiChild, ref drawParams, rect, clipRect);
        }

        /// <summary>
        /// Returns false if themes are not supported or the item does not have any part in the theme
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method will return false if XPThemes.AreThemesSupported returns false or the 
        /// theme does not define parts for this item.
        /// </para>
        /// </remarks>
        /// <param name="buttonType"></param>
        /// <param name="buttonState"></param>
        /// <param name="isMaximizedMdiChild"></param>
        /// <param name="drawParams"></param>
        /// <param name="rect"></param>
        /// <param name="clipRect"></param>
        public bool DrawButton(ThemedWindow.SystemButtonType buttonType, 
            UIElementButtonState buttonState, bool isMaximizedMdiChild, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
        {
			return this.DrawButton(buttonType, buttonState, isMaximizedMdiChild,
				ref drawParams, rect, clipRect, true);
		}

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="buttonType"></param>
		/// <param name="buttonState"></param>
		/// <param name="isMaximizedMdiChild"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="isFormActive"></param>
		public bool DrawButton(ThemedWindow.SystemButtonType buttonType, 
			UIElementButtonState buttonState, bool isMaximizedMdiChild,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect,
			bool isFormActive)
        {
            int partId = ThemedWindow.GetButtonPartId(buttonType, isMaximizedMdiChild);

			// There's no MDI maximize button
			if (partId == -1)
				return false;

            int stateId = ThemedWindow.GetButonStateId(buttonState);

			// If the form is inactive create the buttons using themed inactive state
			if (!isFormActive && !isMaximizedMdiChild)
			{
				if (buttonState == UIElementButtonState.Normal)
					stateId = 5;
				else if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
					stateId = 8;
			}

			return this.DrawSystemSizeItemPart(
				ref drawParams, partId, stateId, rect);
		}

		#endregion // DrawButton

		#region DrawWindowCaption
		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <param name="smallCaption"></param>
		/// <param name="windowState"></param>
		/// <param name="enabledState"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		public bool DrawWindowCaption(bool smallCaption, 
			ThemedWindow.WindowState windowState, ThemedWindow.WindowEnabledState enabledState, 
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
            int partId;
            int stateId;

			switch (windowState)
			{
				case ThemedWindow.WindowState.Minimized:
					partId = smallCaption ?
						4 /* WP_SMALLMINCAPTION */ : 3 /* WP_MINCAPTION */;
					break;
				case ThemedWindow.WindowState.Maximized:
					partId = smallCaption ?
						6 /* WP_SMALLMAXCAPTION */ : 5 /* WP_MAXCAPTION */;
					break;
				case ThemedWindow.WindowState.Normal:
				default:
					partId = smallCaption ?
						2 /* WP_SMALLCAPTION */ : 1 /* WP_CAPTION */;
					break;
			}

			switch (enabledState)
			{
				case ThemedWindow.WindowEnabledState.Inactive:
					stateId = 2; // CS_INACTIVE
					break;
				case ThemedWindow.WindowEnabledState.Disabled:
					stateId = 3; // CS_DISABLED
					break;
				case ThemedWindow.WindowEnabledState.Active:
				default:
					stateId = 1; // CS_ACTIVE
					break;
			}

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}

		#endregion // DrawWindowCaption

		#region DrawWindowFrame
		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="smallCaption"></param>
		/// <param name="framePart"></param>
		/// <param name="active"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		public bool DrawWindowFrame(bool smallCaption, 
			ThemedWindow.FramePart framePart, bool active, 
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
            int partId;
            int stateId;

			switch(framePart)
			{
				case ThemedWindow.FramePart.Left:
					partId = smallCaption ? 10 /* WP_SMALLFRAMELEFT */ : 7 /* WP_FRAMELEFT */;
					break;
				case ThemedWindow.FramePart.Right:
					partId = smallCaption ? 11 /* WP_SMALLFRAMERIGHT */ : 8 /* WP_FRAMERIGHT */;
					break;
				default:
					partId = smallCaption ? 12 /* WP_SMALLFRAMEBOTTOM */ : 9 /* WP_FRAMEBOTTOM */;
					break;
			}

			stateId = active ? 1 /* FS_ACTIVE */ : 2 /* FS_INACTIVE */;

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}

		#endregion // DrawWindowFrame

		#region DrawSmallCloseButton
		/// <summary>
		/// Renders the themed Small Close button with the specified button state
		/// </summary>
		/// <param name="buttonState"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		public bool DrawSmallCloseButton(UIElementButtonState buttonState,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int partId = 19; // WP_SMALLCLOSEBUTTON
			int stateId;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				stateId = 4; // CBS_DISABLED
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				stateId = 3; // CBS_PUSHED
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				stateId = 2; // CBS_HOT
			else
				stateId = 1; // CBS_NORMAL

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}

		#endregion // DrawSmallCloseButton

		#region GetButtonPartId method
		private static int GetButtonPartId(ThemedWindow.SystemButtonType buttonType, bool isMaximizedMdiChild)
		{
			switch (buttonType)
			{
				case ThemedWindow.SystemButtonType.SystemButton:
					return isMaximizedMdiChild ? 14 /* WP_MDISYSBUTTON */ : 13 /* WP_SYSBUTTON */;
				case ThemedWindow.SystemButtonType.Minimize:
					return isMaximizedMdiChild ? 16 /* WP_MDIMINBUTTON */ : 15 /* WP_MINBUTTON */;
				case ThemedWindow.SystemButtonType.Maximize:
					// There's no MDI maximize button
					if (isMaximizedMdiChild)
						return -1;
					else
						return 17; // WP_MAXBUTTON
				case ThemedWindow.SystemButtonType.Restore:
					return isMaximizedMdiChild ? 22 /* WP_MDIRESTOREBUTTON */ : 21 /* WP_RESTOREBUTTON */;
				case ThemedWindow.SystemButtonType.Help:
					return isMaximizedMdiChild ? 24 /* WP_MDIHELPBUTTON */ : 23 /* WP_HELPBUTTON */;
				case ThemedWindow.SystemButtonType.Close:
				default:
					return isMaximizedMdiChild ? 20 /* WP_MDICLOSEBUTTON */ : 18 /* WP_CLOSEBUTTON */;
			}
		}
		#endregion //GetButtonPartId method

		#region GetButonStateId method
		private static int GetButonStateId(UIElementButtonState buttonState)
		{
			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				return 4; // CBS_DISABLED
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				return 3; // CBS_PUSHED
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				return 2; // CBS_HOT
			else
				return 1; // CBS_NORMAL
		}
		#endregion //GetButonStateId method

		#region GetCaptionButtonSize method

		private System.Collections.Generic.Dictionary<ThemedWindow.SystemButtonType, System.Drawing.Size> themedButtonSizesTable;

		private System.Collections.Generic.Dictionary<ThemedWindow.SystemButtonType, System.Drawing.Size> mdiThemedButtonSizesTable;

		private System.Collections.Generic.Dictionary<ThemedWindow.SystemButtonType, System.Drawing.Size> MdiThemedButtonSizesTable
		{
			get
			{
				if (this.mdiThemedButtonSizesTable == null)
					this.mdiThemedButtonSizesTable = new System.Collections.Generic.Dictionary<ThemedWindow.SystemButtonType, System.Drawing.Size>(6);
				return this.mdiThemedButtonSizesTable;
			}
		}

		private System.Collections.Generic.Dictionary<ThemedWindow.SystemButtonType, System.Drawing.Size> ThemedButtonSizesTable
		{
			get
			{
				if (this.themedButtonSizesTable == null)
					this.themedButtonSizesTable = new System.Collections.Generic.Dictionary<ThemedWindow.SystemButtonType, System.Drawing.Size>(6); // avoid rehash, we know we need the capacity of 6 ahead of time
				return this.themedButtonSizesTable;
			}
		}

		/// <summary>
		/// Gets the size of a theme-specified window caption button of specific type.
		/// </summary>
		/// <param name="buttonType">button to get the size of</param>
		/// <param name="isMaximizedMdiChild">status of the mdi window, true if mdi window is maximized</param>
		/// <returns>size of the button</returns>
		public Size GetCaptionButtonSize(
			SystemButtonType buttonType, bool isMaximizedMdiChild)
		{
			Size buttonSize;
			System.Collections.Generic.Dictionary<ThemedWindow.SystemButtonType, System.Drawing.Size> sizesTable =
				isMaximizedMdiChild ? this.MdiThemedButtonSizesTable : this.ThemedButtonSizesTable;
			if (sizesTable.TryGetValue(buttonType, out buttonSize))
				return buttonSize;

			int partId = ThemedWindow.GetButtonPartId(buttonType, isMaximizedMdiChild);
			if (partId == -1)
				return Size.Empty;

			int stateId = ThemedWindow.GetButonStateId(UIElementButtonState.Normal);

			Graphics g = null;
			try
			{
				g = DrawUtility.GetCachedGraphics(null);
				buttonSize = this.GetThemeItemSize(g, partId, stateId, XPThemes.NativeWindowMethods.ThemeSize.TS_TRUE);

				sizesTable[buttonType] = buttonSize;
				return buttonSize;
			}
			finally
			{
				// clean up
				if (g != null)
					DrawUtility.ReleaseCachedGraphics(g);
			}			
		}

		#endregion // GetCaptionButtonSize method

		#region ThemeHandleReset protected method
		/// <summary>
		/// Clears the cached theme button sizes.
		/// </summary>
		protected override void ThemeHandleReset()
		{
			this.themedButtonSizesTable = null;
			this.mdiThemedButtonSizesTable = null;
			base.ThemeHandleReset();
		}
		#endregion //ThemeHandleReset
	}
	#endregion // ThemedWindow class
}
