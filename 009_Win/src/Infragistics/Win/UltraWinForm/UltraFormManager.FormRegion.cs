/*
 * Gives the form manager its lookups, tool tip display, system menu handling and small drawing
 * helpers. The static helpers find the manager for a form by scanning the form's direct child
 * controls for a dock area whose manager owns that form, and they find a toolbars manager through
 * the form's component container. The dockAreas array is indexed by docked position and filled by
 * DockAreaInitialized, and dock-area lookup, accessibility notification and hot-track refresh all
 * read it. Tool tips go through DisplayToolTipHelper, which checks its guards before
 * InitializeToolTip styles the shared ToolTip, and HideToolTip detaches and disposes that tool
 * tip. The ShowSystemMenu overloads all lead to one method that runs the native system menu and
 * forwards the chosen command, with a one-shot timer that swallows a quick second click on the
 * control box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinForm  
{
	public partial class UltraFormManager : 
		UltraComponentControlManagerBase, Shared.IUltraLicensedComponent, ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region Public Methods

		/// <summary>
		/// Returns a <see cref="UltraFormManager"/> ia given a Form-derived or a usercontrol hosting.
		/// </summary>
		/// <param name="container">Form or usercontrol that contains a UltraFormManager.</param>
		public static UltraFormManager FromContainer(System.Windows.Forms.Control container)
		{
			// A null container or one with no child controls returns null at once, without any
			// scanning.
			if (container != null && container.Controls.Count > 0)
			{
				// Only direct children are checked, and the first dock area whose manager's Form
				// is this same container wins. A dock area belonging to some other form's manager
				// is skipped.
				foreach (Control control in container.Controls)
				{
					UltraFormDockArea udda = control as UltraFormDockArea;

					if (udda != null && udda.FormManager != null && udda.FormManager.Form == container)
					{
						return udda.FormManager;
					}
				}
			}
			return null;
		}


		/// <summary>
		/// Returns a <see cref="UltraFormManager"/> ia given a Form-derived.
		/// </summary>
		/// <param name="form">Form that contains a <see cref="UltraFormManager"/>.</param>
		public static UltraFormManager FromForm(System.Windows.Forms.Form form)
		{
			return UltraFormManager.FromContainer(form);
		}

		/// <summary>
		/// Gets the IToolbarsManager instance from an un-initialized form.
		/// </summary>
		/// <param name="form">Form to retrieve the IToolbarsManager from</param>
		/// <returns>The IToolbarsManager instance</returns>
		public static Infragistics.Win.UltraWinToolbars.IToolbarsManager GetIToolbarsManagerFromForm(System.Windows.Forms.Form form)
		{
			if (form != null)
			{
				// Form.Container is the component container the form is sited in, which is
				// normally set only for a form built by a designer. A form without one yields
				// null.
				IContainer container = form.Container;

				if (form.Container != null)
				{
					foreach (System.ComponentModel.IComponent item in container.Components)
					{
						IToolbarsManager iToolbarManager = item as IToolbarsManager;
						if (iToolbarManager != null)
						{
							// A toolbars manager counts only when it docks within this exact form.
							// The first such manager in the container's component order is
							// returned.
							if (iToolbarManager.DockWithinContainer == form)
							{
								return iToolbarManager;
							}
						}
					}
				}
			}
			return null;
		}
		#endregion //Public Methods	
    
		#region Internal Methods

		internal static bool CanControlBeForm(object controlCandidate, bool allowNullControl)
		{
			// A null candidate is accepted or rejected purely by the caller's allowNullControl
			// flag.
			if (controlCandidate == null)
				return allowNullControl;

			
			if (!(controlCandidate is System.Windows.Forms.Form))
				return false;

			if (!(controlCandidate is System.Windows.Forms.IContainerControl) &&
				!(controlCandidate is System.Windows.Forms.ScrollableControl))
				return false;

			System.Windows.Forms.Control ctrlCandidate = controlCandidate as System.Windows.Forms.Control;

			// A form that already has a dock area bound to a manager is rejected, so one form
			// cannot host two managers.
			UltraFormManager existingFormManager = FromContainer(ctrlCandidate);

			// already sited on another form - return false
			return existingFormManager == null;
		}
	
		#region Rounded Corner Border Region for Form Painting
		internal static Region CreateRoundedRegion(Rectangle rect, Corners corners, bool fileMenuButtonVisible)
		{
			Region region;
			// When the application menu button is shown and TopLeft is the only corner requested,
			// the base region is the plain rectangle. The button's circle below then supplies the
			// one rounded corner.
			if (fileMenuButtonVisible && corners == Corners.TopLeft)
				region = new Region(rect);
			else
				region = Infragistics.Win.DrawUtility.CreateBorderRegion(rect, UIElementBorderStyle.Rounded4Thick, corners);

			// Builds the top-left corner from the ellipse plus two rectangles, each shifted by
			// arcSize. Intersecting with the base region clips only the top-left area to the
			// circle. For a 40-pixel button, arcSize is 40 / 2 - 4 = 16, so the circle alone
			// decides the top-left 16x16 square.
			if (fileMenuButtonVisible && (corners & Corners.TopLeft) == Corners.TopLeft)
			{
				int buttonSize = FormStyleSettings.UltraFormMetrics.ApplicationMenuButtonSize.Width;
				int arcSize = buttonSize / 2 - 4;

				using (GraphicsPath region2 = new GraphicsPath())
				{
					region2.AddEllipse(rect.Left, rect.Top, buttonSize, buttonSize);

					using (Region region1 = new Region(region2))
					{
						region1.Union(new Rectangle(rect.Left + arcSize, rect.Top, rect.Width, rect.Height));
						region1.Union(new Rectangle(rect.Left, rect.Top + arcSize, rect.Width, rect.Height));
						// Intersect changes the region that is returned. region1 and the path are
						// temporary and are disposed by their using blocks.
						region.Intersect(region1);
					}
				}
			}
			return region;
		}

		internal static Color DarkenColor(Color color)
		{
			return DarkenColor(color, 5);
		}


		internal static Color DarkenColor(Color color, int amount)
		{
			// Each RGB channel is lowered and clamped at 0, and alpha is kept. Example: (3, 100,
			// 250) with amount 5 gives (0, 95, 245).
			return Color.FromArgb(color.A,
				Math.Max((int)color.R - amount, 0),
				Math.Max((int)color.G - amount, 0),
				Math.Max((int)color.B - amount, 0));
		}

		#endregion Rounded Corner Border Region for Form Painting

		internal void DirtyAllElements()
		{
			// The cached resolved style is reset before the child elements are dirtied, so their
			// next paint resolves against current settings.
			this.FormStyleSettings.ResetCachedResolvedStyle();
			DirtyChildElements();
		}

		internal void DisplayToolTip(string toolTipText)
		{
			DisplayToolTipHelper(toolTipText, null, null, null, false);
		}
		internal void DisplayToolTipHelper(string toolTipText, string toolTipTitle, string toolTipTextFormatted, string shortCutString, bool suppressShortcuts)
		{
			Rectangle exclusionRect = Rectangle.Empty;
			// With no exclusion rectangle, the tip is placed 20 pixels below the current cursor
			// position, in screen coordinates.
			Point point = Cursor.Position;
			point.Offset(0, 20);
			DisplayToolTipHelper(toolTipText, toolTipTitle, toolTipTextFormatted, shortCutString, suppressShortcuts, exclusionRect, point);
		}

		internal void DisplayToolTipHelper(string toolTipText, string toolTipTitle, string toolTipTextFormatted, string shortCutString, bool suppressShortcuts, Rectangle exclusionRect, Point point)
		{
			// Tool tips are suppressed at design time, after disposal, and when tool tips are
			// turned off for the resolved settings.
			if (this.IsDesignMode)
				return;
			if (this.IsDisposed)
				return;
			if (!this.ShowToolTipsResolved)
				return;

			// A tip is shown if it has either text or a title. Only when both are null or empty
			// does nothing appear.
			if ((toolTipText == null || toolTipText.Length == 0))
				if (toolTipTitle == null || toolTipTitle.Length == 0)
					return;

			this.InitializeToolTip(toolTipText, toolTipTitle);

			// An empty exclusion rectangle selects the plain Show overload. Otherwise the overload
			// that keeps the tip clear of exclusionRect is used.
			if (exclusionRect.IsEmpty)
				this.ToolTip.Show(point, 0, true, true, true, Rectangle.Empty, false, false, false);
			else
				this.ToolTip.Show(point, 0, true, true, true, exclusionRect, true, true);
		}

		internal void InitializeToolTip(string toolTipText, string toolTipTitle)
		{
			// right margin provides extra space before OS buffer region to make letters more distinguishable
			string trimmedTextString = toolTipText != null ? toolTipText.Trim() : string.Empty;
			// A margin of 1 is used when the trimmed text has no inner space and the raw text does
			// not end in a space. Example: "Save" or " Save" gets 1, while "Save file" or "Save "
			// gets 5 with ClearType on and 0 with it off.
			if (trimmedTextString.IndexOf(" ") < 0 && (toolTipText == null || !toolTipText.EndsWith(" ")))
				this.ToolTip.RightMargin = 1;
			else
			{
				if (IsClearTypeEnabled())
					this.ToolTip.RightMargin = 5;
				else
					this.ToolTip.RightMargin = 0;
			}
			UltraFormStyle formStyle = this.StyleResolved;
			switch (formStyle)
			{
				// The default label sends any style not listed here to the standard raised look.
				default:
				case UltraFormStyle.Default :
				case UltraFormStyle.Office2000 :
				case UltraFormStyle.Office2003:
				case UltraFormStyle.VisualStudio2005:
				case UltraFormStyle.OfficeXP:
				{
					this.ToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
					this.ToolTip.BorderStyle = ToolTipBorderStyle.Raised;
					break;
				}
				case UltraFormStyle.Office2007:
				case UltraFormStyle.WindowsVista:
				case UltraFormStyle.ScenicRibbon:
				{
					this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Office2007;
					this.ToolTip.BorderStyle = ToolTipBorderStyle.Default;
					break;
				}
			}

			this.ToolTip.ToolTipTitle = toolTipTitle;
			this.ToolTip.ToolTipText = toolTipText;
			this.ToolTip.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
			// Both delays are set to 0 because the caller decides when to show and hide the tip.
			this.ToolTip.InitialDelay = 0;
			this.ToolTip.AutoPopDelay = 0;
			this.ToolTip.Font = System.Drawing.SystemFonts.MenuFont;
			// Any exception from assigning the owner is swallowed, and the tip stays configured
			// without an owner.
			try
			{
				this.ToolTip.Owner = this.Form;
			}
			catch
			{
			}
		}

		internal static bool IsClearTypeEnabled()
		{
			bool isClearTypeEnabled;
            try
            {
                // A FontSmoothingType of 2 is the system's ClearType smoothing value. Where the
                // setting cannot be read, ClearType is treated as off.
                isClearTypeEnabled = SystemInformation.FontSmoothingType == 2;
            }
            catch (NotSupportedException)
            {
                isClearTypeEnabled = false;
            }

			return isClearTypeEnabled;
		}

		internal void DockAreaInitialized(Infragistics.Win.UltraWinForm.UltraFormDockArea dockArea)
		{
			// Slots are indexed by the numeric value of DockedPosition. A dock area at None is not
			// stored, and registering a second area at the same position replaces the first.
			if (dockArea.DockedPosition != DockedPosition.None)
				dockAreas[(int)dockArea.DockedPosition] = dockArea;
		}

		internal ContainerControl FindContainer()
		{
            // Returns the Form property if it is set, otherwise the form field, which may be null.
            if (null != this.Form)
				return this.Form;

			if (this.form == null)
				return null;

			return this.form;
		}

		internal static Form FindFormHelper(Control controlOnForm)
		{
			if (null == controlOnForm)
				return null;

			// A Form is returned as it is, without walking the parent chain.
			if (controlOnForm is Form)
				return controlOnForm as Form;

			Form form;

			try
			{
				// The UI permission is asserted only when Utilities.CanAssert allows it before
				// FindForm walks the parents. Any exception from the walk gives null rather than
				// propagating.
				UIPermission mdiChildPerm = new UIPermission( UIPermissionWindow.AllWindows );
 
				if ( Utilities.CanAssert )
					mdiChildPerm.Assert();

				form = controlOnForm.FindForm();
			}
			catch( Exception )
			{
				return null;
			}

			return form;
		}
		
		internal Image GetCaptionButtonImage( SystemButtonId button, bool isMdiChild )
		{
			switch( button )
			{
				case SystemButtonId.Close:
					// For each button, the Office2007 style outside high contrast picks an image
					// for the Blue, Black or Silver scheme, with an MDI variant where one exists.
					// Any other scheme, style or high-contrast mode falls through to the generic
					// cached bitmap.
					if ( this.StyleResolved == UltraFormStyle.Office2007
						&& !Utilities.IsHighContrast)
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;

						if (colorScheme == Office2007ColorScheme.Blue)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.CloseWindowMdi2007Blue : CachedBitmapIndex.CloseWindow2007Blue );
						else if (colorScheme == Office2007ColorScheme.Black)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.CloseWindowMdi2007Black : CachedBitmapIndex.CloseWindow2007Black );
						else if (colorScheme == Office2007ColorScheme.Silver)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.CloseWindowMdi2007Silver : CachedBitmapIndex.CloseWindow2007Silver);
					}

					return this.GetCachedBitmap( CachedBitmapIndex.CloseWindow );
				case SystemButtonId.Maximize:
					if ( this.StyleResolved == UltraFormStyle.Office2007 
						&& !Utilities.IsHighContrast)
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;
						if (colorScheme == Office2007ColorScheme.Blue)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.MaximizeWindowMdi2007Blue : CachedBitmapIndex.MaximizeWindow2007Blue );
						else if (colorScheme == Office2007ColorScheme.Black)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.MaximizeWindowMdi2007Black : CachedBitmapIndex.MaximizeWindow2007Black );
						else if (colorScheme == Office2007ColorScheme.Silver)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.MaximizeWindowMdi2007Silver : CachedBitmapIndex.MaximizeWindow2007Silver );
					}

					return this.GetCachedBitmap( CachedBitmapIndex.MaximizeWindow );
				case SystemButtonId.Minimize:
					if ( this.StyleResolved == UltraFormStyle.Office2007 && !Utilities.IsHighContrast)
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;
						if (colorScheme == Office2007ColorScheme.Blue)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.MinimizeWindowMdi2007Blue : CachedBitmapIndex.MinimizeWindow2007Blue );
						else if (colorScheme == Office2007ColorScheme.Black)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.MinimizeWindowMdi2007Black : CachedBitmapIndex.MinimizeWindow2007Black );
						else if (colorScheme == Office2007ColorScheme.Silver)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.MinimizeWindowMdi2007Silver : CachedBitmapIndex.MinimizeWindow2007Silver );
					}
					return this.GetCachedBitmap( CachedBitmapIndex.MinimizeWindow );
				case SystemButtonId.Restore:
					if ( this.StyleResolved == UltraFormStyle.Office2007 && !Utilities.IsHighContrast)
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;
						if (colorScheme == Office2007ColorScheme.Blue)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.RestoreWindowMdi2007Blue : CachedBitmapIndex.RestoreWindow2007Blue );
						else if (colorScheme == Office2007ColorScheme.Black)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.RestoreWindowMdi2007Black : CachedBitmapIndex.RestoreWindow2007Black );
						else if (colorScheme == Office2007ColorScheme.Silver)
							return this.GetCachedBitmap( isMdiChild ? CachedBitmapIndex.RestoreWindowMdi2007Silver : CachedBitmapIndex.RestoreWindow2007Silver );
					}
					return this.GetCachedBitmap( CachedBitmapIndex.RestoreWindow );
				// Context help has no MDI-specific image, so isMdiChild is ignored here.
				case SystemButtonId.ContextHelp:
					if ( this.StyleResolved == UltraFormStyle.Office2007 && !Utilities.IsHighContrast)
					{
						Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;
						if (colorScheme == Office2007ColorScheme.Blue)
							return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp2007Blue );
						else if (colorScheme == Office2007ColorScheme.Black)
							return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp2007Black );
						else if (colorScheme == Office2007ColorScheme.Silver)
							return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp2007Silver );
					}
					return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp );
			}

			// A SystemButtonId outside the five cases handled above has no image.
			return null;
		}
		
		internal UltraFormDockArea[] GetDockAreas() 
		{
			return dockAreas;
		}
		
		internal UltraFormDockArea GetValidDockArea(DockedPosition dockedPosition)
		{
			UltraFormDockArea[] dockAreaCollection = GetDockAreas();

			// Empty slots are skipped. The first dock area reporting the requested position is
			// returned, and if none matches the result is null.
			foreach (UltraFormDockArea dockArea in dockAreaCollection)
			{
				if ( null != dockArea && dockedPosition == dockArea.DockedPosition)
					return dockArea;
			}

			return null;
		}
		
		internal void HideToolTip()
		{
			if (null != this.toolTip)
			{
				// The field is cleared before Hide, so any code reached during hiding sees no
				// current tool tip. A later display creates a fresh one.
				Win.ToolTip tempToolTip = this.toolTip;
				this.toolTip = null;
				tempToolTip.Hide();

				// Without a live, non-disposing form handle, the tool tip is disposed at once.
				// Otherwise disposal is posted to the form's message queue with BeginInvoke, so it
				// happens after the current message is done.
				if (this.Form == null || this.Form.Disposing || !this.Form.IsHandleCreated)
				{
					UltraFormManager.DisposeToolTipHelper(tempToolTip);
				}
				else
				{
					this.Form.BeginInvoke(new DisposeToolTipDelegate(DisposeToolTipHelper), new object[] { tempToolTip });
				}
			}
		}
		
		internal object InternalGetService(Type service)
		{
			return this.GetService(service);
		}
		
		internal void InternalSetMdiParentManager(Infragistics.Win.UltraWinForm.UltraFormManager mdiParentManager)
		{
			this.mdiParentManager = mdiParentManager;
		}

		internal bool IsDesignMode
		{
			get {return this.DesignMode;}
		}

		internal bool IsFormActiveInternal
		{
			get 
			{
				// Reading this property is what detects a change. FormActivationChanged is raised
				// only when a read finds a value that differs from the last read, and the new
				// value is stored before the handlers run.
				bool isFormActive = this.IsFormActive;

				if (isFormActive != this.lastIsFormActive)
				{       
					// store the local variable for the next time the function is called.
					this.lastIsFormActive = isFormActive;
		
					EventHandler formActivationChangedHandler = (EventHandler)this.Events[EVENT_FORMACTIVATIONCHANGED];
					if (formActivationChangedHandler != null)
						formActivationChangedHandler(this, System.EventArgs.Empty);
				}
				return isFormActive;
			}
		}

		protected virtual bool IsFormActive
		{
			get 
			{ 
				// The form counts as active when it or one of the forms it owns is active.
				return Utilities.IsFormOrOwnedFormActive( this.Form, null ); 
			}
		}

		internal static Color LightenColor(Color color)
		{
			return LightenColor(color, 5);
		}


		internal static Color LightenColor(Color color, int amount)
		{
			// Each RGB channel is raised and clamped at 255, and alpha is kept. Example: (253, 10,
			// 0) with amount 5 gives (255, 15, 5).
			return Color.FromArgb(color.A,
				Math.Min((int)color.R + amount, 255),
				Math.Min((int)color.G + amount, 255),
				Math.Min((int)color.B + amount, 255));
		}

		/// <summary>
		/// used to notify AccessibilityObject of focus change
		/// </summary>
		internal void NotifyAccessibilityFocusChange()
		{
			this.NotifyAccessibilityClients(AccessibleEvents.Focus);
		}
	
		internal void NotifyAccessibilityClients(AccessibleEvents eventID)
		{
			if (dockAreas != null)
			{
				foreach	(UltraFormDockArea dockArea in dockAreas) 
				{
					if (dockArea != null)
					{
						switch (dockArea.DockedPosition)
						{
							case DockedPosition.Top:
								break;
							case DockedPosition.Bottom:	
							case DockedPosition.Right:
							case DockedPosition.Left:
								break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Refreshes the hot tracked tool on customizeble Managers when the form becomes active.
		/// </summary>
		internal void RefreshEnteredElementsOnDockAreas()
		{
			UltraFormDockArea[] dockAreaCollection = this.GetDockAreas();

			if ( dockAreaCollection != null )
			{
				// Every slot, including empty ones, is passed to RefreshLastElementEntered.
				for ( int i = 0; i < dockAreaCollection.Length; i++ )
				{
					FormManagerUtilities.RefreshLastElementEntered( dockAreaCollection[i] );
				}
			}
		}

		private void RefreshStatusBar()
		{
			if (this.IsDesignMode || this.Form == null)
			{
				return;
			}

			// statusTextSet stays false through the loop, so each IStatusBar gets AutoSense =
			// false and a null StatusText before it is pointed at this manager.
			bool statusTextSet = false;
			string statusText = null;

			foreach (System.Windows.Forms.Control control in this.Form.Controls)
			{
				IStatusBar iStatusBar = control as IStatusBar;

				if (null != iStatusBar)
				{
					iStatusBar.AutoSense = statusTextSet;
					if (!statusTextSet)
					{
						iStatusBar.StatusText = statusText;
					}

					iStatusBar.ToolbarsManager = this;
				}
			}
		}
        /// <summary>
		/// Assigns this manager to the status bars on the form and to the tabbed MDI manager.
		/// </summary>
		private void RefreshPreferredViewStyleOnSiblingComponents()
		{
			// Runs only once the manager is initialized and the form has a window handle.
			if (!this.Initialized || this.Form == null || !this.Form.IsHandleCreated)
				return;

			foreach (Control control in this.Form.Controls)
			{
				IStatusBar iStatusBar = control as IStatusBar;

				if (null != iStatusBar)
				{	
					iStatusBar.ToolbarsManager = this;
				}
			}
			
			// Only a form that is not an MDI child passes itself to the tabbed MDI manager, and in
			// practice only when that manager is non-null.
			if (null != this.form && !this.form.IsMdiChild)
			{
				if (this.IsTabbedMdi || this.tabbedMdiManager != null)
				{
					if (null != this.tabbedMdiManager)
					{
						this.tabbedMdiManager.ToolbarsManager = this;
					}
				}
			}
		}


		#endregion //Internal Methods	

		#region Private Methods

		private void SetCurrentFormDisplayStyle(FormDisplayStyle newValue)
		{
			// if value is being set, then the style resolved should not equal the new value passed in
			if (newValue != this.currentFormDisplayStyle)
			{
				// The new value is stored first, so the caption callbacks, the style reset and the
				// event handlers all see it.
				this.currentFormDisplayStyle = newValue;
				if (this.formStyleSettings != null)
				{
					// need to tell the caption area container since its size and layout may need to be modified 
					this.formStyleSettings.OnCaptionContainerResized();
					this.formStyleSettings.OnFormCaptionChanged();
				}

				// Reset the cached style for the form style settings.
				this.FormStyleSettings.ResetCachedResolvedStyle();

				// raise the event
				EventHandler formDisplayStyleChangedHandler = (EventHandler)this.Events[EVENT_FORMDISPLAYSTYLECHANGED];
				if (formDisplayStyleChangedHandler != null)
					formDisplayStyleChangedHandler(this, System.EventArgs.Empty);
			}
		}


		internal void ShowSystemMenu(System.Windows.Forms.Form form, Rectangle exclusionRect)
		{
			Point topLeft = new Point( exclusionRect.X, exclusionRect.Bottom );

			// The menu is anchored at the bottom-left of exclusionRect. For every style except
			// Office2000, the anchor is raised one pixel and the rectangle loses one pixel of
			// height.
			if (this.StyleResolved != UltraFormStyle.Office2000)
			{
				// move diwn 1 pixel and reduce height by 1
				topLeft.Offset(0, -1);
				exclusionRect.Height --;
			}

			this.ShowSystemMenu(topLeft, true, form, exclusionRect);
		}

		internal void ShowSystemMenu(Point screenPoint, bool controlBox, System.Windows.Forms.Form form)
		{
			this.ShowSystemMenu(screenPoint, controlBox, form, Rectangle.Empty);
		}

		internal void ShowSystemMenu(Point screenPoint, bool controlBox, System.Windows.Forms.Form form, Rectangle exclusionRect)
		{
			// showMenuUp is false, so the menu drops down from the point instead of rising above
			// it.
			this.ShowSystemMenu(screenPoint, controlBox, form, exclusionRect, false);

		}

		internal void ShowSystemMenu(Point screenPoint, bool controlBox, System.Windows.Forms.Form form, Rectangle exclusionRect, bool showMenuUp)
		{
			

			try
			{
				if (form != null && form.IsHandleCreated)
				{
					// In double click timer is running, stop it.
					// 
					if ( controlBox && null != this.controlBoxTimer && this.controlBoxTimer.Enabled )
					{	
						this.controlBoxTimer.Stop( );
						return;
					}

					IntPtr intPtrHandle = form.Handle;

					// false asks for the window's current system menu rather than a reset copy of
					// it.
					IntPtr sysMenu = NativeWindowMethods.GetSystemMenuApi(intPtrHandle, false);

					uint flags = 0x0100; // TPM_RETURNCMD

					if ( showMenuUp )
					{
						// Bottom alignment puts the menu's bottom edge at screenPoint, so the menu
						// opens upward.
						flags |= 0x0020; // TPM_BOTTOMALIGN
					}

					uint commandResult;
					if (exclusionRect.IsEmpty)
					{
						commandResult = NativeWindowMethods.TrackPopupMenuExApi(sysMenu, flags, screenPoint.X, screenPoint.Y, intPtrHandle, IntPtr.Zero);
					}
					else
					{
						// TrackPopupMenuEx takes the exclusion rectangle through a pointer. The
						// TPMPARAMS structure is copied into unmanaged memory with its size filled
						// in, and that memory is freed in the finally block even if the call
						// throws.
						NativeWindowMethods.TPMPARAMS prams = new NativeWindowMethods.TPMPARAMS();
						prams.rcExclude = new NativeWindowMethods.RECT(exclusionRect);
						prams.cbSize = Marshal.SizeOf(typeof(NativeWindowMethods.TPMPARAMS));

						IntPtr lParam = Marshal.AllocHGlobal(prams.cbSize);

						try
						{
							Marshal.StructureToPtr(prams, lParam, false);
							commandResult = NativeWindowMethods.TrackPopupMenuExApi(sysMenu, flags, screenPoint.X, screenPoint.Y, intPtrHandle, lParam);
						}
						finally
						{
							if (lParam != IntPtr.Zero)
							{
								Marshal.FreeHGlobal(lParam);
							}
						}
					}

					// start the timer for the double click support if the user clicked on the 
					// caption area control box.
					// 
					if ( controlBox )
						this.StartControlBoxDoubleClickTimer( );

					// With return-command mode the menu does not post the command itself. A
					// nonzero result is the chosen command, and it is sent to the form. Zero means
					// the menu was dismissed.
					if (commandResult != 0)
					{
						// WM_SYSCOMMAND
						NativeWindowMethods.SendMessageApi(
							intPtrHandle, 274,
							new IntPtr(commandResult), IntPtr.Zero);
					}
				}
				
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		private void StartControlBoxDoubleClickTimer( )
		{
			if ( null == this.controlBoxTimer )
			{
				// The timer is created once, on first use, and reused after that. Its interval
				// matches the system double-click time.
				this.controlBoxTimer = Utilities.CreateTimer( this.container );
				this.controlBoxTimer.Interval = SystemInformation.DoubleClickTime;
				this.controlBoxTimer.Tick += new EventHandler(this.controlBoxTimer_Tick);
			}

			this.controlBoxTimer.Start( );
		}

		private void controlBoxTimer_Tick(object sender, EventArgs e)
		{
			// Stopping on the first tick makes the timer a one-shot window that lasts one
			// double-click interval.
			this.controlBoxTimer.Stop( );
		}
		#endregion //Private Methods
    
		#region Public Properties

		#region MdiParentSubClasser (internal)

		/// <summary>
		/// Returns the parent window handle.
		/// </summary>
		private System.IntPtr MdiParentHandle
		{
			get
			{
				// IntPtr.Zero is returned when no subclasser is set or it is not a NativeWindow.
				NativeWindow window = this.mdiParentSubClasser as NativeWindow;

				if ( null != window )
					return window.Handle;

				return IntPtr.Zero;
			}
		}

		#endregion // MdiParentSubClasser (internal)

		#region PreventMdiParentPaintProcessing

		private bool PreventMdiParentPaintProcessing
		{
			get
			{
				// True while any one of the three flags is set.
				return this.setRedrawPending || this.isInMdiChildActivate || this.processingSysCommand;
			}
		}

		#endregion //PreventMdiParentPaintProcessing

		#region MSColors

		internal MicrosoftColorTable MSColors
		{
			get
			{
				UltraFormStyle style = StyleResolved;

				// A manager that has an MDI parent manager always uses the parent's color table,
				// whatever its own style. Styles without a table here get null.
				if (MdiParentManagerInternal != null)
					return MdiParentManagerInternal.MSColors;
				else if (style == UltraFormStyle.Office2003)
					return Office2003ColorTable.Colors;
				else if (style == UltraFormStyle.VisualStudio2005)
					return VisualStudio2005ColorTable.Colors;
				else if (style == UltraFormStyle.Office2007)
					return Office2007ColorTable.Colors;
				else if (style == UltraFormStyle.WindowsVista)
					return WindowsVistaColorTable.Colors;
				else if (style == UltraFormStyle.ScenicRibbon)
					return ScenicRibbonColorTable.Colors;

				return null;
			}
		}

		#endregion //MSColors	
	
		#region ThemesActive

		internal bool ThemesActive
		{
			get 
			{ 
				// All four conditions must hold. OS theming counts only when it is resolved on,
				// supported, active, and applied to application controls.
				return this.UseOsThemesResolved == true && 
					XPThemes.ThemesSupported == true &&
					XPThemes.IsThemeActive == true &&
					XPThemes.AppControlsThemeThemed == true; 
			}
		}

		#endregion ThemesActive
		
		#region ControlBoxImage

		internal Image ControlBoxImage
		{
			get
			{
				// VerifyControlBoxImage runs on every read before the field is returned.
				// MdiChildControlBoxImage below returns its field directly.
				VerifyControlBoxImage();

				return this.controlBoxImage; 
			}
		}

		#endregion //ControlBoxImage

		#region MdiChildControlBoxImage

		internal Image MdiChildControlBoxImage
		{
			get{return this.mdiChildControlBoxImage; }
		}

		#endregion //MdiChildControlBoxImage

		#region MdiChildMenuBarHeight

		internal int MdiChildMenuBarHeight
		{
			get
			{
				bool isOffice2000Style = this.StyleResolved == UltraFormStyle.Office2000;
				// Office2000 uses a 14-pixel MDI child menu bar, and every other resolved style
				// uses 16.
				return ( isOffice2000Style ) 
					? 14
					: 16;
			}
		}

		#endregion //MdiChildMenuBarHeight	
    
		#region CanInitializeRoundedForm
		internal bool CanInitializeRoundedForm
		{
			get
			{
				// Outside initialization a rounded form may always be set up. During
				// initialization it is refused while a designer is loading or before the form has
				// a window handle.
				if (!Initializing)
				{
					return true;
				}

				IDesignerHost designerHost = this.DesignerHost;
				if ((designerHost != null) && designerHost.Loading)
				{
					return false;
				}
				if (((this.form == null) || (!this.form.IsHandleCreated)))
				{
					return false;
				}
				return true;
			}
		}
		#endregion CanInitializeRoundedForm

		#region IsFormBeingDesigned

		internal bool IsFormBeingDesigned
		{
			get 
			{ 
				// Uses the form's own site rather than the manager's, and gives false when the
				// form is missing or not sited.
				if (this.Form == null)
					return false;

				ISite formSite = this.Form.Site;

				if (formSite == null)
					return false;

				return formSite.DesignMode;
			}
		}

		#endregion //IsFormBeingDesigned	

		#region TabbedMdiManager Enabled Handlers

		private void OnTabbedMdiManagerEnabledChanging(object sender, EventArgs e)
		{
		}

		#region OnTabbedMdiManagerEnabledChanged

		private void OnTabbedMdiManagerEnabledChanged(object sender, EventArgs e)
		{
			Infragistics.Win.UltraWinTabs.ITabbedMdiManager mdiManager = sender as Infragistics.Win.UltraWinTabs.ITabbedMdiManager;

			// Only a sender that implements ITabbedMdiManager is handled, and only when this
			// manager has a form.
			if ( null != mdiManager )
			{
				System.Windows.Forms.Form form = this.Form;

				if ( null == form )
					return;

				// An MDI child without a parent manager handles itself: it invalidates its
				// caption-area height metric, then updates its region and dirties its elements.
				if ( form.IsMdiChild && null == this.mdiParentManager )
				{
					if ( null != this.formStyleSettings )
						this.formStyleSettings.Metrics.Dirty( Infragistics.Win.UltraWinForm.FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight );

					this.UpdateFormRegion( );
					this.DirtyAllElements( );
				}
				else if ( form.IsMdiContainer )
				{
					System.Windows.Forms.Form mdiChieldForm;
					UltraFormManager mdiChildFormManager;

					// An MDI container applies the same refresh to each child form that has its
					// own manager, and children without one are skipped.
					foreach ( System.Windows.Forms.Form child in form.MdiChildren )
					{
						mdiChieldForm = child;
						mdiChildFormManager = UltraFormManager.FromForm( mdiChieldForm );

						if ( null != mdiChildFormManager )
						{
							if ( null != mdiChildFormManager.formStyleSettings )
								mdiChildFormManager.formStyleSettings.Metrics.Dirty( Infragistics.Win.UltraWinForm.FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight );

							mdiChildFormManager.UpdateFormRegion( );
							mdiChildFormManager.DirtyAllElements( );
						}
					}
				}
			}
		}

		#endregion //OnTabbedMdiManagerEnabledChanged

		#endregion //TabbedMdiManager Enabled Handlers	

		#endregion // Public Properties
	}
}
