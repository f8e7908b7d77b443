namespace Infragistics.Win.UltraWinScrollBar
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
	using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;

    /// <summary>
	/// The UI Element for the thumb.
	/// </summary>
	public class ScrollThumbUIElement : ButtonUIElementBase
	{
		private bool					inDrag;
		private bool                    drawFocus;
        private Timer			        focusTimer;

		/// <summary>
		/// Initializes a new <see cref="ScrollThumbUIElement"/>
		/// </summary>
		public ScrollThumbUIElement( ScrollTrackUIElement    parent ) : base( parent )
		{
		}

		/// <summary>
		/// Returns the resolved object appearance. This is implemented by derived classes to return a 
		/// resolved object appearance taking into consideration UIRole properties like StyleSetName, 
		/// StyleResolved, SkinOverride etc...
		/// </summary>
        /// <param name="appearance">An AppearanceData structure that is intialized with the resolved appearance</param>
		/// <param name="requestedProps">Specifies the appearance properties to be resolved</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.StyleInfo.ResolveAppearance(ScrollBarItem.Thumb, this.ButtonState, ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

		/// <summary>
		/// InitializeDefaultAppearance
		/// </summary>
        /// <param name="appearanceData">Appearance to intialize</param>
        /// <param name="requestedProps">Specifies properties that should be resolved</param>
        protected override void InitializeDefaultAppearance( 
			ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps )
		{
			#region Set BorderColor3DBase
			
			if ( ( requestedProps & 
				AppearancePropFlags.BorderColor3DBase ) ==
				AppearancePropFlags.BorderColor3DBase &&
				!appearanceData.HasPropertyBeenSet( 
				AppearancePropFlags.BorderColor3DBase ) )
			{
				appearanceData.BorderColor3DBase = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			#endregion // Set BorderColor3DBase

			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Button3D :
				case UIElementButtonStyle.Button3DOldStyle :
				case UIElementButtonStyle.ButtonSoft : 
				case UIElementButtonStyle.Flat :
				case UIElementButtonStyle.FlatBorderless :
				case UIElementButtonStyle.ButtonFlatOverlap :
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
					base.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );
				
					break;

				case UIElementButtonStyle.Borderless : 
					break;
			}
			
				
			#region Set BackColor

			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			#endregion // Set BackColor
        }

        /// <summary>
        /// Draws borders
        /// </summary>
		/// <param name="drawParams">UIElement draw parameters.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo si = this.ScrollInfo;

			// verify we have a scroll bar info
			//
			if( null != si &&
				( si.ForceMouseOverBorders || ( ( this.ButtonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown ) ) )
			{
				drawParams.DrawButtonBorders( this.ButtonStyle, UIElementButtonState.MouseOver );
			}
			else
			{
				base.DrawBorders( ref drawParams );
			}
		}

        /// <summary>
        /// Starts the drag operation or scrolling by one
        /// </summary>
        /// <param name="e">The mouse event object</param>
        /// <param name="adjustableArea">Whether specified point lies in an area that allows resizing</param>
        /// <param name="captureMouseForElement">UI Element.</param>
        /// <returns>True if handled</returns>
        protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				ScrollBarInfo si = this.ScrollInfo;

				// verify we have a scroll bar info
				//
				if( null != si )
				{
					Rectangle r = this.Rect;
					si.StartThumbDrag( e.X - r.Left, e.Y - r.Top );

					if ( !si.IsThumbInDrag )
						return true;
				}

				this.inDrag = true;				
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			}

            this.inDrag = false;
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
        /// Does nothing if the mouse button is not down, otherwise handles the drag move event to 
        /// perform the actual drag operation
		/// </summary>
		/// <param name="e">The mouse event object</param>
        protected internal override void OnMouseMove( MouseEventArgs e )
		{
			// if we are not in the middle of a drag, don't worry about it
            if( this.inDrag )
			{
                ScrollBarInfo si = this.ScrollInfo;

				// verify we have a scroll bar info
				//
				if( null != si )
				{
					si.ThumbDragMove( this.Parent as ScrollTrackUIElement, e.X, e.Y );
				}

                return;
			}

            base.OnMouseMove( e );
        }

		/// <summary>
		/// Virtual method that is called when element gets mouse up
		/// </summary>
		/// <param name="e">The mouse event object</param>
        /// <returns>True if handled</returns>
        protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if( this.inDrag )
			{
				this.inDrag = false;
                ScrollBarInfo si = this.ScrollInfo;

				// verify we have a scroll bar info
				//
				if( null != si )
				{
					si.EndThumbDrag();
				}

				// redraw this item
				this.InvalidateBtnStateArea();
			}

			return base.OnMouseUp( e );
		}

		/// <summary>
		/// Virtual method that is called when capture is being aborted 
		/// </summary>
        protected internal override void OnCaptureAborted()
		{
            this.inDrag = false;
            ScrollBarInfo si = this.ScrollInfo;

			// verify we have a scroll bar info
			//
			if( null != si )
			{
				si.EndThumbDrag();
			}


			base.OnCaptureAborted ();
			this.ResetButtonState();
			this.leftButtonDown = false;
		}

		/// <summary>
		/// Returns the actual button style to use for the buttons in the UIElement. 
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				ScrollBarStyleInfo	info = this.StyleInfo;

				return info != null ? info.ButtonStyleResolved : base.ButtonStyle;
			}
		}

		/// <summary>
		/// Returns true if the element is drawn using theme-based drawing.
		/// </summary>
		/// <param name="drawParams">UIElement draw parameters.</param>
		/// <returns>True if there is theme-based drawing.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo si = this.ScrollInfo;

			if ( si == null )
				return false;

			return XPThemes.ScrollBar.DrawScrollThumb( si.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState );
		}

		/// <summary>
		/// Draws the back color of the element.
		/// </summary>
		/// <param name="drawParams">UIElement draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// if in drag, we should not draw the focus rectangle.
		    if ( !this.inDrag && this.drawFocus 
				&& Control.Focused
				// Also check the capture element. This is needed so we draw the thumb in default
				// colors when dragging it.
				//
				&& null == ControlElement.ElementWithMouseCapture
				)
		    {
				Color backColor = drawParams.AppearanceData.GetBackColor(this.Enabled);

				int red	  = Math.Abs(backColor.R - 255);
				int green = Math.Abs(backColor.G - 255);
				int blue  = Math.Abs(backColor.B - 255);

				Color negativeColor = Color.FromArgb(backColor.A, red, green, blue);
				System.Drawing.Drawing2D.HatchBrush brush = drawParams.CreateHatchBrush( System.Drawing.Drawing2D.HatchStyle.Percent50, negativeColor, backColor );
				drawParams.Graphics.FillRectangle( brush, this.RectInsideBorders );
				brush.Dispose();
		    }
			else
			{
				base.DrawBackColor( ref drawParams );
			}
		}

		/// <summary>
		/// Disposes off the object as a result of a call to <b>Dispose()</b>.
		/// </summary>
		protected override void OnDispose()
		{
			// unhook from the focus timer
			//
			if ( this.focusTimer != null )
			{
				this.focusTimer.Tick -= new EventHandler(this.OnFocusTimerTick);
				this.focusTimer.Dispose();
				this.focusTimer = null;
			}
			base.OnDispose();
		}

		/// <summary>
		/// This method is called when The control is about to receive or is deactivated. By default it 
        /// sets the appropriate state on the element. Derived classes may override to change it.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called when the control is about to receive or is deactivated.
		/// The default implementation sets the state on the appropriate element to Focused. Override this
		/// method to change this behavior. Use <see cref="ControlUIElementBase.IsActive"/> property to determine whether to set or reset the state on the element.</p>
        /// </remarks>
        /// <param name="controlElement">The associated <see cref="ControlUIElementBase"/></param>
		protected override void OnControlFocus( ref ControlUIElementBase controlElement )
		{
			// if the setfocusonclick is false on the owner scrollbar, return from here
			//
			if ( !this.ScrollInfo.SetFocusOnClick )
				return;

			// call the base class so focus is set on the control
			//
			base.OnControlFocus( ref controlElement );
		}

		/// <summary>	
		/// Role that this element is bound to.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				return this.StyleInfo.GetRole( ScrollBarItem.Thumb );
			}
        }

		/// <summary>
		/// Virtual method called from OnDraw to draw the image of the element (for ex: Drop down look of a combo editor).
		/// Derived classes should override this method to provide functionality for drawing the image.
		/// </summary>
        /// <param name="drawParams">Draw parameters</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( null );

			if ( image != null )
			{
				Rectangle	clipRect	= this.RectInsideButtonBorders;

				if (image.Width  <= clipRect.Width &&
					image.Height <= clipRect.Height)
					drawParams.DrawImage( image, clipRect, false, null, true);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the style appears mouse active
		/// </summary>
		/// <value>If true, will appear mouse active...</value>
		/// <remarks>
		/// <p class="body">This property returns the value of the base implementation.</p>
		/// </remarks>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				bool isMouseActive = base.IsButtonStyleMouseActive;
				if (isMouseActive)
					switch ( this.StyleInfo.ViewStyleResolved )
				{
					case ScrollBarViewStyle.Oulook2000:
					case ScrollBarViewStyle.ScenicRibbon:
					case ScrollBarViewStyle.VisualStudio:
					case ScrollBarViewStyle.Office2003:
						isMouseActive = true;
						break;
				    }

				return isMouseActive;
			}
		}

		/// <summary>
		/// Returns the orientation of the element's scrollbar.  Overlay elements
		/// should be drawn opposite the underlying orientation.
		/// </summary>
		internal override Orientation OverlayOrientation
		{
			get { return Orientation.Vertical; }
		}

		// Returns the "parent" UIElement containing this element
		//
		private ScrollBarInfo ScrollInfo
		{
			get 
			{
				ScrollBarUIElement element = (ScrollBarUIElement)this.GetAncestor( typeof(ScrollBarUIElement));
				return element.ScrollInfo;
			}
		}

		private ScrollBarLook	ScrollLook
		{
			get
			{
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).ScrollLook;
			}
		}

		private Timer FocusTimer
		{
			get
			{
				if (this.focusTimer == null)
				{
					// use the utility to call the Timer ctor that uses the current thread reference so that the 
					// thread picked is the same one that was used to create the control. This is especially needed
					// for controls that got created on other threads hosted in ActiveX controls. In this case
					// the main app and/or aomment window run on the main thread and the control runs on a separate thread.
					this.focusTimer = Utilities.CreateTimer();

					// If the user has changed the caret blink rate then use that.
					//
					
					int caretBlinkTime = NativeWindowMethods.CaretBlinkTime;
					if ( caretBlinkTime <= 0 )
						caretBlinkTime = 500;

					this.focusTimer.Interval = caretBlinkTime;

					this.focusTimer.Enabled = false;
					this.focusTimer.Tick += new EventHandler(this.OnFocusTimerTick);
				}
				return this.focusTimer;
			}
		}

		/// <summary>
		/// Resolves and returns the ScrollBarInfo.StyleInfo property.
		/// </summary>
		private ScrollBarStyleInfo StyleInfo
		{
			get
			{
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).StyleInfo;
			}
		}

		private void OnFocusTimerTick(object sender, EventArgs e)
		{
			// make sure this object is not disposed
			//
			if(this.Disposed)
				return;

			// if our control is gone, simply return
			//
			Control ctrl = this.Control;
			if ( ctrl == null || ctrl.Disposing || ctrl.IsDisposed )
				return;

			this.drawFocus = !this.drawFocus;
			this.Invalidate();
		}

		internal void StartTimer()
		{
			if ( 0 < NativeWindowMethods.CaretBlinkTime )
				this.FocusTimer.Start();
		}

		internal void StopTimer()
		{
			if (this.focusTimer != null)
			{
				this.FocusTimer.Stop();

				// unhook from the focus timer
				//
				this.focusTimer.Tick	-= new EventHandler(this.OnFocusTimerTick);
				this.focusTimer.Dispose();
				this.focusTimer = null;

				if (this.drawFocus)
				{
					this.drawFocus = false;
					this.Invalidate();
				}
			}
		}
	}
}
