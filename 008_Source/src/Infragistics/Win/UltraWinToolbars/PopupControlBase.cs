using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for the controls displayed within popup menus.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class PopupControlBase : UltraControlBase, IUltraControl
	{
        private ControlUIElementBase mainElement;
        private MenuAgentBase menuAgent;

		// Animation related.
		private Bitmap	animationImage = null;	// Base image for animation
		private MenuAnimationStyle		animationStyle;
		private bool	animateNextPaint = true; 
		private int animationStepCurrent = 1;	// Counter for animation steps
		private int	animationStepTotal   = 1;	// Total steps in animation (vary by animation style)
		private int animationTimerInterval = 15;  // Frequency of animation timer (vary by animation style)

		private  Rectangle animationSourceRect = Rectangle.Empty;
		private  Rectangle animationDestRect   = Rectangle.Empty;
		private	System.Windows.Forms.Timer		animationTimer;
		private	bool			inAnimationTimerTick;

		private System.Drawing.Size minimumDropDownSize;
		private System.Drawing.Size maximumDropDownSize;

		private System.Windows.Forms.TextBox focusControl;

		/// <summary>
		/// Returns the main element for the control.
		/// </summary>
		/// <returns>The control's main element.</returns>
		protected internal abstract ControlUIElementBase GetControlUIElement();
		
		internal PopupControlBase(MenuAgentBase menuAgent)
		{
			this.InitControlStyles();

			this.menuAgent = menuAgent;

			// Use the menu font from the manager.
			//
			if ( null != this.ToolbarsManager )
				this.Font = this.ToolbarsManager.MenuFont;
		}

		/// <summary>
		/// Creates the AccessibleObject instance.
		/// </summary>
		/// <returns>AccessibleObject instance for this tool.</returns>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new PopupControlAccessibleObject( this );
		}

		#region Implementation

		#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
		}

		#endregion //MenuAgent

		#region Misc

		/// <summary>
		/// Cleans up unmanaged resources claimed by the component or container.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Dispose of all animation related objects.
			//
			if ( disposing )
				this.AnimationCleanup();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Initializes the form style control styles appropriately.
		/// </summary>
		protected void InitControlStyles()
		{
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.ContainerControl, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserMouse, true);
			SetStyle(ControlStyles.StandardClick, true);
			SetStyle(ControlStyles.StandardDoubleClick, true);
			SetStyle(ControlStyles.FixedHeight, true);
			SetStyle(ControlStyles.FixedWidth, true);

			TabStop = false;
		}

		/// <summary>
		/// "Safe" notification of AccessibleEvents change which checks to see if the pop-up control is disposed
		/// or disposing before invoking the base AccessibleNotifyClients implementation.
		/// </summary>
		/// <param name="accEvent">The accessible event to notify clients of.</param>
		/// <param name="childID">The child the event applies to.</param>
		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			if ( this.IsDisposed || this.Disposing )
				return;

			base.AccessibilityNotifyClients( accEvent, childID );
		}

		#endregion // Misc

		#region Accessibility

		/// ----------------------------------------------------------------------------
		/// <summary>
		/// Allows a pop-up control to yield its focus capability in response to the
		/// pop-up tool manager.
		/// </summary>
		/// <returns>True if focus is set which indicates that the necessary AccessibleEvents should be fired.</returns>
		/// ----------------------------------------------------------------------------
		internal bool TakeFocus()
		{
			if ( this.IsDisposed || this.Disposing )
				return false;

			// Create the hidden focus control on first use.
			// 
			if ( null == this.focusControl )
			{
				focusControl = new TextBox();
				focusControl.Location = new Point( -10000, -10000 );	// Don't want any possible SetFocus external manifestations
				this.Controls.Add( focusControl );
			}

			return ToolbarsManagerUtilities.FocusControl( this.focusControl );
		}

		private class PopupControlAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
		{
			private AccessibleObject mainElementAccessibleObject = null;

			internal PopupControlAccessibleObject(PopupControlBase popupControl) : base(popupControl)
			{
				popupControl.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuPopup;

				this.mainElementAccessibleObject = new Infragistics.Win.UIElementAccessibleObject( 
					popupControl.GetControlUIElement(),
					System.Windows.Forms.AccessibleRole.MenuPopup ).AccessibleObject;
			}

			public override AccessibleObject HitTest(int x, int y)
			{
				AccessibleObject returnObj = base.HitTest( x, y );

				if ( returnObj == this || returnObj == null )
					returnObj = this.mainElementAccessibleObject.HitTest(x, y);

				return returnObj;
			}
		}

		#endregion // Accessibility

		#region Animation

		// The animation renders the popup control and its child controls into an image
		// and then reveals that image step by step using the chosen animation style.
		//
		// Each animation style has an animationTimerInterval and animationStepTotal.

		#region AnimationCleanup

		// ----------------------------------------------------------------------------
		/// <summary>
		/// Clean up all animation objects.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void AnimationCleanup()
		{
			if ( null != this.animationTimer )
			{
				this.animationTimer.Enabled = false;				
				this.animationTimer.Tick -= new EventHandler( this.AnimationTimerTick );
				this.animationTimer.Dispose();
				this.animationTimer = null;
			}
			if ( null != this.animationImage )
				animationImage.Dispose();
		}
		#endregion AnimationCleanup

		/// <summary>
		/// The Dock property is overridden to cause this Popup Menu not to react to changes to the DOCK property
		/// while we are in the middle of doing an animaniton. This means that the popup menu will ignore calls to
		/// DOCK = NONE that happen during Z-order changes for the animation.
		/// </summary>
		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
				if ( this.SupportsAnimationResolved && this.animateNextPaint )
					return;

				base.Dock = value;
			}
		}

		// ----------------------------------------------------------------------------
		/// <summary>
		/// Returns the timer that drives the animation, creating it on first use.
		/// </summary>
		// ----------------------------------------------------------------------------
		private System.Windows.Forms.Timer AnimationTimer
		{
			get
			{
				if ( null == this.animationTimer )
				{
					animationTimer = Infragistics.Win.Utilities.CreateTimer( );
					animationTimer.Enabled = false;
					animationTimer.Tick += new EventHandler( AnimationTimerTick );
				}

				return this.animationTimer;
			}
		}

		// ----------------------------------------------------------------------------
		/// <summary>
		/// Perform one step of the animation.
		/// </summary>
		/// <param name="source">Object which raised the event.</param>
		/// <param name="e">Event parameters.</param>
		// ----------------------------------------------------------------------------
		private void AnimationTimerTick( Object source, EventArgs e )
		{
			if ( !this.AnimationTimer.Enabled )
				return;

			inAnimationTimerTick = true;

			try
			{

				// Determine source and dest rects fox next animation.
				//
				SetRectsForNextAnimation();

				// Use new rect to determine drop down size and location.
				//
				this.MenuAgent.ResizeDropDown( animationDestRect.Size );

				// Position popup control so it is aligned with drop down size changes
				// Align is right if the popup is at the end of the dropdown rect. This
				// will cause the change in dropdown width to move this control
				// x coordinate over.
				//
				Location = new Point( animationDestRect.Width - Size.Width,
					animationDestRect.Height - Size.Height );

				// Make sure full control is rendered by the following animation steps.
				//
				Invalidate();

				// The form could have been closed before it gets here.
				//
				try
				{
					if ( this.animationStyle == MenuAnimationStyle.Fade )
					{
						try
						{
							// try to assert this permission otherwise this code will get a secure exception
							System.Security.Permissions.UIPermission permissions = 
								new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );

							// try to assert the permission as its required.
							if ( Infragistics.Win.Utilities.CanAssert )
								permissions.Assert();

							Form parentForm = this.FindForm();
							
							if ( null != parentForm && !parentForm.Disposing && !parentForm.IsDisposed )
							{
								if ( animationStepCurrent >= animationStepTotal )
									parentForm.Opacity = 1.0;		// Full opacity for last step
								else
									parentForm.Opacity = Convert.ToDouble( animationStepCurrent ) / Convert.ToDouble( animationStepTotal );
							}
						}				
						catch (System.Security.SecurityException)
						{
							// ignore. The assert may throw in designlive.
						}
					}

					base.Update( );
				}
				catch (System.ObjectDisposedException)
				{
				}
			}
			finally
			{
				inAnimationTimerTick = false;
			}
		}

		// ----------------------------------------------------------------------------
		/// <summary>
		/// Establish the animation style to use for this usage of the popup control.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void EstablishMenuAnimationStyle()
		{
			switch ( ToolbarsManager.MenuAnimationStyle )
			{
				case MenuAnimationStyle.Fade:
					this.animationStyle = MenuAnimationStyle.Fade;
					break;

				case MenuAnimationStyle.Random:
					this.animationStyle = (MenuAnimationStyle)this.ToolbarsManager.GetNextRandomNumber( 2, 5 );
					break;

				case MenuAnimationStyle.Slide:
					this.animationStyle = MenuAnimationStyle.Slide;
					break;

				case MenuAnimationStyle.Unfold:
					this.animationStyle = MenuAnimationStyle.Unfold;
					break;
			}
		}

		// ----------------------------------------------------------------------------
		/// <summary>
		/// Initialize animation parameters specific to the animation style.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void InitializeMenuAnimationVariables()
		{
			switch ( animationStyle )
			{
				case MenuAnimationStyle.Fade:
				{
					animationStepTotal     = 10;
					animationTimerInterval = 24;
					break;
				}
				case MenuAnimationStyle.Random:
				case MenuAnimationStyle.Slide:
				{
					if ( this.ToolbarsManager.IsNonOffice2000Style)
					{
						animationStepTotal     = 12;
						animationTimerInterval = 15;
					}
					else
					{
						animationStepTotal     = 10;
						animationTimerInterval = 16;
					}
					break;
				}
				case MenuAnimationStyle.Unfold:
				{
					if ( this.ToolbarsManager.IsNonOffice2000Style)
					{
						animationStepTotal     = 12;
						animationTimerInterval = 15;
					}
					else
					{
						animationStepTotal     = 15;
						animationTimerInterval = 15;
					}
					break;
				}
			}
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Paint the next step of the animation.
		/// </summary>
		/// <param name="pe">Paint arguments.</param>
		// ----------------------------------------------------------------------------
		private void PerformNextAnimationStep( System.Windows.Forms.PaintEventArgs pe )
		{
			switch ( animationStyle )
			{
				case MenuAnimationStyle.Fade:
				{
					this.PerformNextFadeAnimationStep( pe );
					break;
				}
				case MenuAnimationStyle.Random:
				case MenuAnimationStyle.Slide:
				{
					this.PerformNextSlideAnimationStep( pe );
					break;
				}
				case MenuAnimationStyle.Unfold:
				{
					this.PerformNextUnfoldAnimationStep( pe );
					break;
				}
			}
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Performs the next step of the fade animation by drawing the animation image.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void PerformNextFadeAnimationStep( System.Windows.Forms.PaintEventArgs pe )
		{
			Form popupForm = this.FindForm( );					// Popup control's form
			
			if ( null != popupForm )
			{
				pe.Graphics.DrawImage(
					animationImage, 
					new Rectangle( new Point( 0, 0 ), Size ), new Rectangle( new Point( 0, 0 ), Size),
					GraphicsUnit.Pixel
					);
			}
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Paint the next step of the slide animation.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void PerformNextSlideAnimationStep( System.Windows.Forms.PaintEventArgs pe )
		{
			pe.Graphics.DrawImage(
				 animationImage, 
				 new Rectangle( new Point( 0, 0 ), Size ), new Rectangle( new Point( 0, 0 ), Size ),
				 GraphicsUnit.Pixel
				 );
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Paint the next step of the unfold animation on top of true image.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void PerformNextUnfoldAnimationStep( System.Windows.Forms.PaintEventArgs pe )
		{
			pe.Graphics.DrawImage(
				animationImage, 
				new Rectangle( new Point( 0, 0), Size ), new Rectangle( new Point( 0, 0), Size ),
				GraphicsUnit.Pixel
				);
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Reset the animation status of the original owner control when the animation ends.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void ResetOwnerAnimationStatus()
		{
			MenuAgent.IsMenuAnimationActive = false;
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Set the values of the animation rects to properly drive the animation.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void SetRectsForNextAnimation()
		{
			switch ( animationStyle )
			{
				case MenuAnimationStyle.Fade:
				{
					SetRectsForNextFadeAnimation();
					break;
				}
				case MenuAnimationStyle.Random:
				case MenuAnimationStyle.Slide:
				{
					SetRectsForNextSlideAnimation();
					break;
				}
				case MenuAnimationStyle.Unfold:
				{
					SetRectsForNextUnfoldAnimation();
					break;
				}
			}
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Set the animation rects for the next fade step.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void SetRectsForNextFadeAnimation()
		{
			// Source rect is full rect everytime.
			// 
			animationSourceRect = new Rectangle( new Point( 0, 0 ), Size );
			animationDestRect   = animationSourceRect;
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Set the animation rects for the next slide step.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void SetRectsForNextSlideAnimation()
		{
			int animationHeight = Size.Height / animationStepTotal;             // vertical height of each step

			// Source rect slides up the secondary image creating wipe effect with primary image.
			// The height of the slide is animation height times current step count.
			//
			// The height of the destination isonly the animation height times step count.
			//
			animationSourceRect = new Rectangle( new Point(0, 0), Size );
			animationDestRect   = animationSourceRect;
			animationDestRect.Height = animationHeight * animationStepCurrent;
			animationSourceRect.Offset( 0, 
				Size.Height - (animationHeight * animationStepCurrent) );
		}
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Set the animation rects for thenext unfold step.
		/// </summary>
		// ----------------------------------------------------------------------------
		private void SetRectsForNextUnfoldAnimation()
		{
			int animationHeight = Size.Height / animationStepTotal;             // vertical height of each step
			int animationWidth  = ( Size.Width / (animationStepTotal+2) );      // +2 for 1/3 above and 1/3  below image height after completion
			int animationHeightCurrent = ( animationHeight * animationStepCurrent );
			int animationWidthCurrent  = Math.Min( Size.Width, (animationWidth * animationStepCurrent) );

			// Source rect slides up the secondary image creating wipe effect with primary image.
			// The height of the slide is animation height times current step count.
			//
			// The height of the destination isonly the animation height times step count.
			//
			animationSourceRect = new Rectangle( new Point(0, 0), Size );
			animationDestRect   = animationSourceRect;
			animationDestRect.Width  = animationWidthCurrent;
			animationDestRect.Height = animationHeightCurrent;
			animationSourceRect.Offset( 
				Size.Width  - animationWidthCurrent, 
				Size.Height - animationHeightCurrent );
		}

		/// <summary>
		/// Indicates whether the popup control supports animation.
		/// </summary>
		protected internal virtual bool SupportsAnimation 
		{
			get
			{
				return false;
			}
		}

		internal bool SupportsAnimationResolved 
		{
			get
			{
				// Still need to check this.IsAnimationActiveOnPopupToolOwner because if the popup
				// tool owner won't have animation enabled then we shouldn't animate.
				//
				return this.SupportsAnimation && this.IsAnimationActiveOnPopupToolOwner && this.ToolbarsManager.MenuAnimationEnabled && MenuAnimationStyle.None != this.ToolbarsManager.MenuAnimationStyle;
			}
		}

		/// <summary>
		/// Indicates whether the owner of the popup has an animation active.
		/// </summary>
		protected internal virtual bool IsAnimationActiveOnPopupToolOwner
		{
			get
			{
				return this.MenuAgent.IsMenuAnimationActive;
			}
		}

		/// <summary>
		/// Initial size of the popup control.
		/// </summary>
		protected internal virtual System.Drawing.Size InitialSize 
		{
			get
			{
				if ( this.SupportsAnimationResolved )
					return new System.Drawing.Size( 0, 0 );

				return this.Size;
			}
		}

		/// <summary>
		/// Paints the popup control, performing the menu animation when applicable.
		/// </summary>
		///
		/// <param name="pe">GDI+ event handler parameters.</param>
		///
		protected override void OnPaint( PaintEventArgs pe )
		{
			// do the animation or normal paint
			//
			if ( this.animationTimer != null && this.animationTimer.Enabled )
			{
				if ( !this.inAnimationTimerTick )
				{
					// If the form is double buffered, then we need to copy the background to the DC before
					// drawing the animation image. We do this because we invoke the paint from the timer
					// tick and, because we completely dispose the animation image after each animation,
					// there will be nothing to clear the window from an erroneous Double Buffered Drawing.
					if ( this.DoubleBuffered )
					{
						Rectangle rc = this.RectangleToScreen( ClientRectangle );
						pe.Graphics.CopyFromScreen( rc.X, rc.Y, 0, 0, rc.Size );
					}
			
					return;
				}

				// If the animation is running, then just perform the next step in the animation;
				//
				PerformNextAnimationStep(pe);
				animationStepCurrent++;
				
				// Check for last animation step.
				//
				if ( animationStepCurrent > animationStepTotal )
				{
					AnimationTimer.Enabled = false;
					AnimationCleanup();

					//set the flag to false indicating theat animation is over
					//
					this.ResetOwnerAnimationStatus();

					foreach ( Control control in this.Controls )
					{
						if ( control is UltraControlBase )
							control.Visible = true;
					}

					// set the location of the form after the animation is done
					//
					this.Location = new Point(0, 0);

					this.MenuAgent.ResizeDropDown( this.Size );

					// Reset docking before processing the next paint.
					//
					this.Dock = DockStyle.Fill;

					// Draw the completed control image.
					//
					base.OnPaint(pe);

					this.MenuAgent.CreateDropShadows();
				}
				return;
			}

			if ( !animateNextPaint || !SupportsAnimationResolved )
			{
				if ( this.ToolbarsManager.AlphaBlendMode != this.AlphaBlendMode )
					this.AlphaBlendMode = this.ToolbarsManager.AlphaBlendMode;

				base.OnPaint(pe);

				this.MenuAgent.CreateDropShadows();

				return;
			}
		
			// Clear start flag for next paint.
			//
			animateNextPaint = false;
		
			// Create an bitmap that renders all current changes.
			//
			animationImage = new Bitmap( Size.Width, Size.Height ); 

			Graphics g = Graphics.FromImage( animationImage );

			if ( !DrawUtility.UseGDIPlusTextRendering )
				g.TextRenderingHint = TextRenderingHint.AntiAlias;

			this.ControlUIElement.Draw( g, new Rectangle( 0, 0, this.Size.Width, this.Size.Height ), false, this.ToolbarsManager.AlphaBlendMode );

			// Render the child controls into the image and hide them while animating.
			//
			foreach ( Control control in this.Controls )
			{
				if ( control is UltraControlBase )
				{
					Size controlSize = control.Size;
					Bitmap bmpControl = new Bitmap( controlSize.Width, control.Size.Height );
					Graphics gControl = Graphics.FromImage( bmpControl );

					if ( !DrawUtility.UseGDIPlusTextRendering )
						g.TextRenderingHint = TextRenderingHint.AntiAlias;

					((IUltraControlElement)control).MainUIElement.Draw( gControl, new Rectangle( 0, 0, control.Size.Width, control.Size.Height ), false, default( AlphaBlendMode ) );
					g.DrawImageUnscaled( bmpControl, control.Location.X, control.Location.Y,  control.Size.Width, control.Size.Height );

					bmpControl.Dispose();
					gControl.Dispose();

					control.Visible = false;
				}
			}

			g.Dispose();

			this.EstablishMenuAnimationStyle();
			this.InitializeMenuAnimationVariables();
		
			// If the form is double buffered, then we need to copy the background to the DC before
			// drawing the animation image. We do this because we invoke the paint from the timer
			// tick and, because we completely dispose the animation image after each animation,
			// there will be nothing to clear the window from an erroneous Double Buffered Drawing.
			if ( this.DoubleBuffered )
			{
				Rectangle rc = this.RectangleToScreen( ClientRectangle );
				pe.Graphics.CopyFromScreen( rc.X, rc.Y, 0, 0, rc.Size );
			}

			// initialize the variables needed to make the first step of the animation
			//
			animationStepCurrent = 1;
			AnimationTimer.Interval = animationTimerInterval;
			AnimationTimer.Enabled = true;
		}

		#endregion //Animation

		#region Key Manipulation

		/// <summary>
		/// Called before the KeyDown event is raised
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyDownToEditor(e);

			base.OnKeyDown( e );
		}

		/// <summary>
		/// Called before the KeyPress event is raised
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyPressToEditor(e);

			base.OnKeyPress( e );
		}

		/// <summary>
		/// Called before the KeyUp event is raised
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ForwardKeyUpToEditor(e);

			base.OnKeyUp( e );
		}

		#endregion //Key Manipulation

		#region Mouse Notifications

		/// <summary>
		/// Raises the MouseDown event
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Reset the LButtonDown flag
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

			// If in customize mode, forward the call to the toolbars manager.
			// This will allow use to drag via the menu.
			if ( this.ToolbarsManager.Customizing && ToolbarsManager.ProcessMenuMouseDownWhileCustomizing(this.ControlElement, e) )
				return;

			base.OnMouseDown (e);

			// Always capture the mouse in case we missed it being captured earlier.
			//
			if ( Infragistics.Win.ControlUIElementBase.ControlElementWithMouseCapture == null )
				ToolbarsManagerUtilities.SetControlCapture( this, false );
		}

		/// <summary>
		/// Raises the MouseUp event
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// If right click is pressed on a tool then give the tool a chance to 
			// handle that.
			// 
			if ( MouseButtons.Right == e.Button )
			{
				UltraToolbarsManager tbMan = this.ToolbarsManager;
				if ( null != tbMan && !tbMan.Customizing && this.IsHandleCreated )
				{
					Point pt = new Point( e.X, e.Y );
					
					Infragistics.Win.UIElement elem = this.ControlUIElement.ElementFromPoint( pt );
					if ( null != elem )
					{
						Infragistics.Win.UltraWinToolbars.ToolBase tool = elem.GetContext( typeof( Infragistics.Win.UltraWinToolbars.ToolBase ) ) as Infragistics.Win.UltraWinToolbars.ToolBase;

                        bool suppressCustomizationMenu = tool is Infragistics.Win.UltraWinToolbars.SystemActionTool;

						// Clicking on the system action items should cause that item to drop down.
						//
						if ( suppressCustomizationMenu )					
							ToolbarsManager.LeftButtonDownOnMenuItem = true;						
						else if( this.MenuAgent.ShowToolbarList( this.PointToScreen( pt ), tool ) )
							return;
					}
				}
			}
		
			base.OnMouseUp(e);

			// Reset the LButtonDown flag
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;
		}
		
		#endregion //Mouse Notifications

		#region Positioning & Sizing

		internal System.Drawing.Size MinimumDropDownSize
		{
			get { return this.minimumDropDownSize; }
			set { this.minimumDropDownSize = value; }
		}

		internal System.Drawing.Size MaximumDropDownSize
		{
			get { return this.maximumDropDownSize; }
			set { this.maximumDropDownSize = value; }
		}

		#endregion // Positioning & Sizing

		#endregion //Implementation

        #region ControlUIElement

        /// <summary>
        /// Returns the main element associated with this control
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if (this.mainElement == null)
                {
					this.mainElement = this.GetControlUIElement();
                }

                return this.mainElement;
            }
        }

        internal ControlUIElementBase ControlElement
        {
            get
            {
                return this.ControlUIElement;
            }
        }

        internal UltraToolbarsManager ToolbarsManager
        {
            get { return this.MenuAgent.ToolbarsManager; }
        }

        #endregion //ControlUIElement
	}
}
