using Infragistics.Win.UltraWinEditors;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

using System.Media;

using System.Reflection;
using System.Text;

namespace Infragistics.Win.UltraWinToolbars
{
	using System.Security.Permissions;
	using Infragistics.Shared;
	using Infragistics.Win.UltraWinStatusBar;
	using System.Runtime.CompilerServices;
	using System.Reflection.Emit;

	/// <summary>
    /// Class representing a floating toolbar window.
	/// </summary>
    public class FloatingToolbarWindowBase : Form, IUltraControlElement, IOwnedForm
	{
		internal const double MINIMUM_OPACITY = 0.31;
		internal const double FADE_OUT_DELTA = 0.020;
		internal const double FADE_IN_DELTA = 0.230;

		private System.ComponentModel.Container				components;
		private UltraToolbar								toolbar;
		 
        private UltraToolbarsDockArea				        dockArea;
		private Timer										fadeTimer;
		private FloatingToolbarUIElement				    element;
		private bool										isMouseOver;
		private bool										isDraggingTranslucent;
		private int											lastMouseDownTickCount;

		internal FloatingToolbarWindowBase(UltraToolbar toolbar)
		{
			if (toolbar == null)
			{
				throw new NullReferenceException(SR.GetString("LE_V2_Exception_4"));
			}

			if (toolbar.ToolbarsManager == null)
			{
				throw new NullReferenceException(SR.GetString("LE_V2_Exception_5"));
			}

			this.SuspendLayout();

			this.components = new System.ComponentModel.Container();

			this.toolbar = toolbar;

			Font = UltraToolbarsManager.FloatingCaptionFont;

			if (!(toolbar.ToolbarsManager != null && toolbar.ToolbarsManager.IsDesignMode))
			{
				this.SetStyle(ControlStyles.Selectable, false);
			}
			else
			{
				this.SetStyle(ControlStyles.Selectable, false);
			}

			SetStyle(ControlStyles.ContainerControl, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserMouse, true);

            // Use the FixedHeight and FixedWidth style bits when the toolbar is floating.
            SetStyle(ControlStyles.FixedHeight, true);
            SetStyle(ControlStyles.FixedWidth, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			ControlBox = false;

			this.FormBorderStyle = FormBorderStyle.None;
			HelpButton = false;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			TopLevel = true;
			this.Visible = false;

            if ( false == this.IsFullTrust )
			{
				// This will prevent the form from being scrunched up while
				// untrusted, since the native minimum size handling is not available.
				//
				this.MinimumSize = toolbar.GetMinimumFloatingSize();
			}

            this.SetWindowSize();

			// Set the window to the ToolbarManager provided location
			//
			this.Location = this.toolbar.ToolbarsManager.GetFloatingWindowLocation( this.toolbar );

			this.StartPosition = FormStartPosition.Manual;
            
			this.dockArea = new UltraToolbarsDockArea( DockedPosition.Floating );
			this.dockArea.SuspendLayout();

			this.dockArea.Name = "DockArea";

			this.dockArea.ToolbarsManager = this.toolbar.ToolbarsManager;

			this.SetDockPadding();

			this.Controls.Add( this.dockArea );

			// Chain up the owner to the form our toolbar manager is on (or to
			// its MDI parent if it has one). This way if that form is closed,
			// so is the floating window.
			//
			Form formToUse = this.toolbar.ToolbarsManager.FindForm();

			if ( null != formToUse )
			{
				Form mdiParent = ToolbarsManagerUtilities.GetMdiParent( formToUse );

				if ( null != mdiParent )
					this.Owner = mdiParent;
				else
					this.Owner = formToUse;
			}

			// If the owner form is topmost, the floating windows should 
			// also be set to the topmost because otherwise, clicking on 
			// the toolbar's main window will not bring the owner form to
			// the foreground (since the floating toolbar window is hiding
			// it)
			//
			Form ownerForm = ToolbarsManagerUtilities.GetOwner( this );

			if ( ownerForm != null && ownerForm.TopMost )
				this.TopMost = true;
            
			this.dockArea.ResumeLayout(false);
			this.ResumeLayout(false);

			// make sure the timer is running
			this.toolbar.ToolbarsManager.CheckFloatingToolbarFadeTimerState();
		}

		/// <summary>
		///  Returns the cursor that is displayed when the mouse pointer is over the control. 
		///  Returns the cursor provided by the UI element, if it provides one.
		/// </summary>
		public override Cursor Cursor
		{
			get 
			{
				if ( null != this.UIElement )
				{
					Cursor cursorInDisguise = this.UIElement.CurrentCursor;
					if ( null != cursorInDisguise )
						return cursorInDisguise;
				}

				return base.Cursor; 
			}		
		}		
      
		/// <summary>
		/// Overrides form's dispose method
		/// </summary>
		/// <param name="disposing">Indicates if the form is being disposed by a controlling process</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if ( this.fadeTimer != null )
				{
					this.fadeTimer.Enabled = false;
					this.fadeTimer.Tick -= new EventHandler(this.OnFadeTimer);
					this.fadeTimer.Dispose();
					this.fadeTimer = null;
				}

				if ( this.components != null )
					this.components.Dispose();
			}
			
			base.Dispose( disposing );
		}

		/// <summary>
		/// Called when the mouse button is pressed within the element.
		/// </summary>
		/// <param name="e">Event data</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			int curTickCount = Environment.TickCount;
					
			if ( this.toolbar.ToolbarsManager.Customizing &&
				curTickCount - this.lastMouseDownTickCount <= SystemInformation.DoubleClickTime )
			{
				FloatingToolbarCaptionAreaUIElement captionAreaElement = this.UIElement.GetDescendant( typeof ( FloatingToolbarCaptionAreaUIElement ) ) as FloatingToolbarCaptionAreaUIElement;

				if ( null != captionAreaElement )
				{
					if ( captionAreaElement.Contains( new Point( e.X, e.Y ) ) )
					{
						captionAreaElement.ProcessDoubleClick();
						return;
					}
				}
			}

			this.lastMouseDownTickCount = curTickCount;

			if ( this.toolbar.ToolbarsManager.Customizing && 
				this.toolbar.ToolbarsManager.ProcessToolbarMouseDownWhileCustomizing( this.UIElement, e ) )
				return;
			
			this.MakeTopWindow();

			base.OnMouseDown (e);
		}

		/// <summary>
		/// Called when mouse pointer enters the toolbar area
		/// </summary>
		/// <param name="e">Event parameter</param>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
		}


		/// <summary>
		/// Called when mouse pointer leaves the toolbar area
		/// </summary>
		/// <param name="e">Event parameter</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
		}

		/// <summary>
		/// Draws the window area.
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			if ( this.UIElement != null )
			{
				if ( !this.toolbar.ToolbarsManager.IsUpdating )
				{
					bool buffered = !GetStyle(ControlStyles.OptimizedDoubleBuffer);
					this.UIElement.Draw(pe.Graphics, pe.ClipRectangle, buffered, this.toolbar.ToolbarsManager.AlphaBlendMode);
				}
			}
			
			base.OnPaint(pe);
		}

		/// <summary>
		/// Returns a instance of ControlAccessibleObject to be used to retrieve an accessible object for the control.
		/// This object supports accessibility and is used to make the control more accessible to people with disabilities
		/// </summary>
		/// <returns>A new ControlAccessibleObject object for this control.</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new FloatingToolbarWindowAccessibleObject( this );
		}

		internal UltraToolbarsDockArea DockArea {
			get { return this.dockArea; }
		}

		/// <summary>
		/// Returns true if the window runs with full trust
		/// </summary>
		protected virtual bool IsFullTrust { get { return false; } }


		/// <summary>
		/// Returns the toolbar that is associated with the window.
		/// </summary>
		public UltraToolbar Toolbar { get{ return this.toolbar;} }

		/// <summary>
		/// Returns the ToolbarsManager associated with this window.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager { get{ return this.toolbar.ToolbarsManager; } }

		/// <summary>
		/// Returns a reference to the <see cref="FloatingToolbarUIElement"/>.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FloatingToolbarUIElement UIElement
		{
			get
			{
				if (this.element == null)
				{
					this.element = new FloatingToolbarUIElement(this);
				}

				return this.element;
			}
		}
#region UltraControlAccessibleObject
		
		/// <summary>
		/// A ControlAccessiblObject derived class that is used to make controls more accessible to people with disabilities.
		/// See MSDN documentation regarding ControlAccessibleObject for more information
		/// </summary>
		protected class FloatingToolbarWindowAccessibleObject : UltraControlBase.UltraControlAccessibleObject
        {
			
			// Constructor
			//
			/// <summary>
			/// Constructor. 
			/// </summary>
			/// <param name="floatingToolbarWindow">The FloatingToolbarWindow this accessible object is wrapping</param>
			public FloatingToolbarWindowAccessibleObject(FloatingToolbarWindowBase floatingToolbarWindow)
				: base(floatingToolbarWindow)
			{
				this.floatingToolbarWindow = floatingToolbarWindow;
			}

			#region GetChild
			
			/// <summary>
			/// See documentation for UltraControlAccessibleObject.GetChild
			/// </summary>
			/// <param name="index">Index of child</param>
			/// <returns>Accessible object</returns>
			public override AccessibleObject GetChild(int index)
			{

				// Return the tool elements that have accessibility instances
				//
				switch( index )
				{
					case 0:
					{
						UIElement child = this.GetQuickCustomizeToolUIElement();

						if ( null != child )
							return child.AccessibilityInstance;

						child = this.GetFloatingToolbarCloseButtonUIElement();

						if ( null != child )
							return child.AccessibilityInstance;

						return this.FloatingToolbarWindow.DockArea.AccessibilityObject;
					}
					case 1:
					{
						if ( this.HasQuickCustomizeToolUIElement )
						{
							UIElement child = this.GetFloatingToolbarCloseButtonUIElement();

							if ( null != child )
								return child.AccessibilityInstance;

							return this.FloatingToolbarWindow.DockArea.AccessibilityObject;
						}
						else if ( this.HasFloatingToolbarCloseButtonUIElement )
						{
							return this.FloatingToolbarWindow.DockArea.AccessibilityObject;
						}

						break;
					}
					case 2:
					{
						if ( this.HasFloatingToolbarCloseButtonUIElement && this.HasQuickCustomizeToolUIElement )
						{
							return this.FloatingToolbarWindow.DockArea.AccessibilityObject;
						}

						break;
					}
				}
			    				
				return null;
			}

			#endregion //GetChild
			
			#region GetChildCount
			
			/// <summary>
			/// See documentation for UltraControlAccessibleObject.GetChildCount
			/// </summary>
			/// <returns>Child count</returns>
			public override int GetChildCount()
			{
				// Count the tool elements that have accessibility instances
				//
				int count	=	1;

				if ( this.HasFloatingToolbarCloseButtonUIElement )
					count++;

				if ( this.HasQuickCustomizeToolUIElement )
					count++;

				return count;
			}

			#endregion //GetChildCount
			
			#region GetFocused
			
			/// <summary>
			/// See documentation for UltraControlAccessibleObject.GetFocused
			/// </summary>
			/// <returns>An AccessibleObject which has keyboard focus</returns>
			public override AccessibleObject GetFocused()
			{
				return this.GetFocusedChildControl(); 
			}

			#endregion //GetFocused
			
			#region GetSelected
			
			/// <summary>
			/// See documentation for UltraControlAccessibleObject.GetSelected
			/// </summary>
			/// <returns>This method will always return null.</returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			#endregion //GetSelected
			
			#region HitTest
			
			/// <summary>
			/// See documentation for UltraControlAccessibleObject.HitTest
			/// </summary>
			/// <returns>Accessible object that a specified point is on top of</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				UIElement uiElement = this.FloatingToolbarWindow.UIElement;

				if ( null != uiElement )
				{
					Point mousePoint = new Point( x, y );

					mousePoint = this.FloatingToolbarWindow.PointToClient( mousePoint );

					UIElement element = uiElement.ElementFromPoint( mousePoint );

					// Return the quickcustomize tool
					//
					if ( element is QuickCustomizeToolUIElement )
					{
						return this.FloatingToolbarWindow.Toolbar.QuickCustomizeTool.AccessibilityObject;
					}
	                else if ( null != element )
	                {
                        // if the found element has children (like the caption),
                        // look to see if there is a quick customize uielement 
                        // associated with it
                        element = element.GetAncestor(typeof(QuickCustomizeToolUIElement));

                        if ( null != element )
							return this.FloatingToolbarWindow.Toolbar.QuickCustomizeTool.AccessibilityObject;
					}
				}

				AccessibleObject retAccessibleObject	=	base.HitTest(x,y);

				// If the UltraControlAccessibleObject.HitTest found another object, return it
				//
				if ( retAccessibleObject != this )
					return retAccessibleObject;

				if ( uiElement == null )
					return null;

				return uiElement.HitTest(x, y);
			}
			
			#endregion //HitTest

			#region Name
			
			///<summary>
			/// See documentation for UltraControlAccessibleObject.Name
			///</summary>
			public override string Name 
			{
				get
				{
					string name = base.Name;
					
					if ( null != name && name.Length > 0 )
						return name;

					name = this.FloatingToolbarWindow.Toolbar.AccessibleName;

					if ( null != name && name.Length > 0 )
						return name;

					return this.FloatingToolbarWindow.Toolbar.Text;
				}
				set { base.Name = value; }
			}

			#endregion // Name
			
			#region Navigate
			
			///<summary>
			/// See documentation for UltraControlAccessibleObject.Navigate
			///</summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return base.Navigate (navdir);
			}

			#endregion // Navigate
			
			#region Role
			
			///<summary>
			/// See documentation for UltraControlAccessibleObject.Role
			///</summary>
			public override AccessibleRole Role
			{ 
				get 
				{
					return floatingToolbarWindow.AccessibleRole == AccessibleRole.Default ? 
						AccessibleRole.ToolBar :
						base.Role;
				}
			}

			#endregion // Role
			
			#region State
			
			///<summary>
			/// See documentation for UltraControlAccessibleObject.State
			///</summary>
			public override AccessibleStates State
			{
				get 
				{
					AccessibleStates state = AccessibleStates.Moveable;

					if (!floatingToolbarWindow.Enabled)
					{
						state |= AccessibleStates.Unavailable;
					}
					else if (floatingToolbarWindow.Visible)
					{
						state |= AccessibleStates.Focusable;
						if (floatingToolbarWindow.ContainsFocus)
						{
							state |= AccessibleStates.Focused;
						}
					}
					else
					{
						state |= AccessibleStates.Invisible;
					}

					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			#endregion // State

			#region Private Methods
			private UIElement GetQuickCustomizeToolUIElement()
			{
				UIElement element = floatingToolbarWindow.UIElement;

				if ( null == element )
					return null;

				element = element.GetDescendant(typeof (QuickCustomizeToolUIElement));

				return element;
			}

			private UIElement GetFloatingToolbarCloseButtonUIElement()
			{
				UIElement element = floatingToolbarWindow.UIElement;

				if ( null == element )
					return null;

				element = element.GetDescendant(typeof (FloatingToolbarCloseButtonUIElement));

				return element;
			}

			#endregion //Private Methods

			#region Private Properties

			/// <summary>
			/// Returns a reference to the control's <see cref="FloatingToolbarWindow"/>.
			/// </summary>
			public FloatingToolbarWindowBase FloatingToolbarWindow
			{
				get { return this.floatingToolbarWindow; }
			}

			private bool HasQuickCustomizeToolUIElement
			{
				get
				{
					return null != this.GetQuickCustomizeToolUIElement();
				}
			}

			private bool HasFloatingToolbarCloseButtonUIElement
			{
				get
				{
					return null != this.GetFloatingToolbarCloseButtonUIElement();
				}
			}

			#endregion //Private Properties

			#region Private Members

			private FloatingToolbarWindowBase	floatingToolbarWindow;

			#endregion //Private Members
		} // end class FloatingToolbarWindowAccessibleObject

		#endregion //UltraControlAccessibleObject

		#region IUltraControlElement Members

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				return this.UIElement;
			}
		}

		#endregion

		#region IOwnedForm Members

		System.Windows.Forms.Control IOwnedForm.Owner
		{
			get 
			{
				if ( this.ToolbarsManager != null )
					return this.ToolbarsManager.DockWithinContainer;

				return null;
			}
		}

		#endregion

		#region OnFadeTimer
		private void OnFadeTimer( object sender, EventArgs e )
		{
			if (isMouseOver)
			{
				this.Opacity = Math.Min(1, this.Opacity + FADE_IN_DELTA);
				fadeTimer.Enabled = this.Opacity < 1;
			}
			else
			{
				this.Opacity = Math.Max(MINIMUM_OPACITY, this.Opacity - FADE_OUT_DELTA);
				fadeTimer.Enabled = this.Opacity > MINIMUM_OPACITY;
			}
		}
		#endregion //OnFadeTimer

		#region OnActivated
		/// <summary>
		/// Called when the window has been activated.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);

			// When the form activates, check if a Task Pane content control is being activated for the first time.
			// If so, raise the Enter event which fails to fire if the form is not already the active form.
            if (this.Toolbar is UltraTaskPaneToolbar && ((UltraTaskPaneToolbar)this.Toolbar).WasEnterInvokedForContentControl)
			{
				this.ToolbarsManager.OnTaskPaneContentControlEnter(this.Toolbar as UltraTaskPaneToolbar);
			}
		}
		#endregion //OnActivated

        #region OnDeactivate

        /// <summary>
        /// Called when the window has been deactivated.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            if (this.Toolbar is UltraTaskPaneToolbar)
            {
                this.ToolbarsManager.InvalidateToolbar(((UltraTaskPaneToolbar)this.Toolbar).HeaderToolbar);
            }

			Form activeForm = ToolbarsManagerUtilities.ActiveForm;

            if (null != activeForm)
            {
                // Don't exit edit mode if the activated form is this or 
                // is owned by this (i.e. a combo is being activated) 
                //
                if (activeForm.Owner == this || activeForm == this)
                {
                    return;
                }
            }
            if (this.toolbar != null && 
				this.toolbar.ToolbarsManager != null &&
				this.toolbar == this.toolbar.ToolbarsManager.ToolbarWithCapture)
            {
				// Reset the edit mode flags.
				//
				this.toolbar.ToolbarsManager.PerformExitEditModeTasks();
                
				this.toolbar.ToolbarsManager.ToolOwnerWithCapture = null;

				// Clear the active tool since we no longer want to keep
				// track of mouse interaction info
				this.toolbar.ToolbarsManager.InternalSetActiveTool((ToolBase)null, false, true);
            }

            toolbar.ToolbarsManager.CheckActiveForm();

        }
        #endregion OnDeactivate

		#region SetDockPadding

		/// <summary>
		/// Sets the floating window's dock padding.
		/// </summary>
		private void SetDockPadding()
		{
			if ( toolbar.ShowFloatingWindowCaption )
				this.DockPadding.Top = ToolbarsManager.FloatingToolbarCaptionHeight + 2;
			else
				this.DockPadding.Top = 2;

			this.DockPadding.Bottom = 2;
			this.DockPadding.Left   = 3;
			this.DockPadding.Right  = 3;


			this.DockPadding.Top += 1; 
			this.DockPadding.Bottom += 1;
            
			this.DockPadding.Top -= 1;
			this.DockPadding.Bottom -= 1;
		}

		#endregion SetDockPadding

		#region DirtyChildElements

		/// <summary>
		/// Dirties all child elements and forces recalc of size
		/// </summary>
		internal void DirtyChildElements()
		{

			this.UIElement.DirtyChildElements();
			// Pass through to the dock area so it can dirty its children also
			this.DockArea.DirtyChildElements();
			this.SetWindowSize();
		}

		#endregion // DirtyChildElements

		#region ForwardMouseDownMessage

		internal void ForwardMouseDownMessage( MouseEventArgs e )
		{
			this.OnMouseDown( e );
		}
		#endregion //ForwardMouseDownMessage

		#region ForwardMouseEnter

		internal void ForwardMouseEnter( EventArgs e )
		{
			this.OnMouseEnter( e );
		}
		#endregion //ForwardMouseEnter

		#region ForwardMouseLeave

		internal void ForwardMouseLeave( EventArgs e )
		{
			this.OnMouseLeave( e );
		}
		#endregion //ForwardMouseLeave

		#region ForwardMouseMoveMessage

		internal void ForwardMouseMoveMessage( MouseEventArgs e )
		{
			this.OnMouseMove( e );
		}
		#endregion //ForwardMouseMoveMessage

		#region ForwardMouseUpMessage

		internal void ForwardMouseUpMessage( MouseEventArgs e )
		{
			this.OnMouseUp( e );
		}
		#endregion //ForwardMouseUpMessage

		#region MakeTopWindow

		internal void MakeTopWindow()
		{
			if ( false == this.IsFullTrust )
			{
				this.TopMost = true;
				this.TopMost = false;

				return;
			}

			// try to restack our window so it
			// remains visible by forcing it top most
			// and then back again
			//
			try
			{
				NativeWindowMethods.SetWindowPosApi(
					this.Handle,
					NativeWindowMethods.HWND_TOPMOST,
					this.Location.X, this.Location.Y, 0, 0,
					NativeWindowMethods.SWP_NOSIZE |
					NativeWindowMethods.SWP_NOACTIVATE);

					NativeWindowMethods.SetWindowPosApi(
					this.Handle,
					NativeWindowMethods.HWND_NOTOPMOST,
					this.Location.X, this.Location.Y, 0, 0,
					NativeWindowMethods.SWP_NOSIZE |
					NativeWindowMethods.SWP_NOACTIVATE);
			}
			catch( Exception )
			{
				this.TopMost = true;
				this.TopMost = false;
			}
		}
		#endregion //MakeTopWindow

		#region OnControlElementMouseEnter

		internal void OnControlElementMouseEnter()
		{
			this.isMouseOver = true;
			this.OnFloatingToolbarFadeTimer();
		}
		#endregion //OnControlElementMouseEnter

		#region OnControlElementMouseLeave

		internal void OnControlElementMouseLeave()
		{
			this.isMouseOver = false;
		}
		#endregion //OnControlElementMouseLeave

		#region OnFloatingToolbarFadeTimer

		internal void OnFloatingToolbarFadeTimer()
		{
			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;
			if (manager.FloatingToolbarFadeDelay < 1 || !manager.FloatingToolbarFadeTimer.Enabled || this.toolbar.IsAnyToolOpen)
			{
				this.Opacity = 1;
			}
			else if (manager.ToolBeingEdited != null && manager.ToolBeingEdited.OwnerInternal == this.toolbar)
			{
				// if the tool is active or in edit mode, we can't fade out
				//
				this.Opacity = 1;
			}
			else if (manager.FloatingWindowBeingDragged == this)
			{
				isDraggingTranslucent = true;
				this.Opacity = MINIMUM_OPACITY;
			}
			else if (this.isDraggingTranslucent)
			{
				isDraggingTranslucent = false;
				this.Opacity = 1;
			}
			else
			{
				if (null == fadeTimer)
				{
					this.fadeTimer = Utilities.CreateTimer() ;
					this.fadeTimer.Tick += new EventHandler(this.OnFadeTimer);
					this.fadeTimer.Interval = 50; // 1/20th second
				}

				if (this.isMouseOver)
				{
					fadeTimer.Enabled = this.Opacity < 1;
				}
				else
				{
					fadeTimer.Enabled = this.Opacity > MINIMUM_OPACITY;
				}
			}
		}
		#endregion //OnFloatingToolbarFadeTimer

		#region SetWindowSize
		// need to set the size of the window
		internal void SetWindowSize()
		{
			// Don't resize the toolbar if we are merging.
			//
			if (null != this.ToolbarsManager && this.ToolbarsManager.IsMergingMdiChild)
				return;

			// only do this for floating toolbars
			//
			if ( this.toolbar.DockedPosition == DockedPosition.Floating &&
				this.toolbar.ToolbarsManager.FloatingWindowBeingDragged != this )
			{
				Size newSize = this.toolbar.CalculateFloatingWindowSize();
				
				// Set the floating size without processing the size change
				//
				this.toolbar.InternalSetFloatingSize(newSize);

				if ( this.toolbar.ShowFloatingWindowCaption )
				{
					newSize.Height	+=	ToolbarsManager.FloatingToolbarCaptionHeight;
				}

				newSize.Width += 4;

				if ( !(toolbar is UltraTaskPaneToolbar) )
				{
					newSize.Width += 2;
					newSize.Height += 2;
				}

				newSize.Height	+= 4;

				if ( newSize != this.Size )
				{
					// Set the dock padding before the size
					//
					this.SetDockPadding();
					this.Size = newSize;
				}
			}
		}
		#endregion //SetWindowSize

		#region ShowNoActivate
		internal void ShowNoActivate()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( false == this.IsFullTrust )
			{
				this.Visible = true;

				if ( null != manager ) // assigned a Manager of Null, safe guard
				{
					manager.OnFloatingToolbarWindowShown( this );
				} //end ( null != manager )
			}
			else
			{
				try
				{
					NativeWindowMethods.SetWindowPosApi(
						this.Handle,
						IntPtr.Zero,
						this.Location.X, this.Location.Y, 0, 0,
						NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE);

					NativeWindowMethods.ShowWindowApi(this.Handle, 8); // SW_SHOWNA
				}
				catch( Exception )
				{
					this.Visible = true;
				}
                
				if (null != manager) // assigned a Manager of Null, safe guard
				{
					manager.OnFloatingToolbarWindowShown(this);
				} //end if (null != manager)

			}
		}
		#endregion //ShowNoActivate
	}

	/// <summary>
	/// Class representing a floating toolbar window for the fully trusted case.
	/// </summary>
	public sealed class FloatingToolbarWindow : FloatingToolbarWindowBase
	{
		// tell window not to activate when clicked on
		// 
		private const int WM_MOUSEACTIVATE		= 0x0021;
		private const int MA_NOACTIVATE			= 0x0003;
		private const int MA_NOACTIVATEANDEAT	= 0x0004;

		internal FloatingToolbarWindow( UltraToolbar toolbar ) : base( toolbar ) { }

		/// <summary>
		/// Overrides form's CreateParams method
		/// </summary>
		/// <exception cref="System.Security.SecurityException" >
		/// The immediate caller does not have infrastructure permission. Associated 
		/// enumeration: System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode
		/// </exception>
		protected override CreateParams CreateParams 
		{
			[SecurityPermission(SecurityAction.InheritanceDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
			[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
			get 
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 0x00000080; // WS_EX_TOOLWINDOW

				return createParams; 
			}
		}

		/// <summary>
		/// Returns true since this window runs with full trust.
		/// </summary>
		protected override bool IsFullTrust { get { return true; } }

		#region ProcessDialogKey
		/// <summary>
		/// Closes the owner form when Alt+F4 is pressed while the floating window has focus.
		/// </summary>
		/// <param name="keyData">The key to process</param>
		/// <returns>True if the key was processed</returns>
		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == (Keys.F4 | Keys.Alt))
			{
				if (this.Owner != null)
					NativeWindowMethods.CloseForm(this.Owner);

				return true;
			}

			return base.ProcessDialogKey(keyData);
		}
		#endregion //ProcessDialogKey

		#region WndProc
		/// <summary>
		/// Handles Windows messages.
		/// </summary>
		/// <param name="m">The Windows <see cref="Message"/> to process.</param>
		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case 0x001C: // WM_ACTIVATEAPP
					{
						if (this.ToolbarsManager != null)
							this.BeginInvoke(new MethodInvoker(this.ToolbarsManager.SyncAssociatedObjectsVisibleState));
					}
					break;
				case WM_MOUSEACTIVATE:
					{
						m.Result = (IntPtr)MA_NOACTIVATE;
						return;
					}
				case 0x0024: // WM_GETMINMAXINFO
					{
						base.WndProc(ref m);

						// Keep the window from being sized smaller than the toolbar allows
						NativeWindowMethods.MINMAXINFO minMaxInfo = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.MINMAXINFO));
						Size minimumSize = this.Toolbar.GetMinimumFloatingSize();
						minMaxInfo.ptMinTrackSize = new NativeWindowMethods.POINT(minimumSize.Width, minimumSize.Height);
						Marshal.StructureToPtr(minMaxInfo, m.LParam, true);
						m.Result = IntPtr.Zero;
						return;
					}
			}

			base.WndProc(ref m);
		} // end WndProc

		#endregion //WndProc

	}
}
