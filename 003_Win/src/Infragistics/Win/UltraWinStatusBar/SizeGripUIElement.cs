using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Represents the element which responsible for sizable grip in UltraStatusBar control.
	/// </summary>
	public class SizeGripUIElement : UIElement
	{
		#region Constants

		/// <summary>
		/// The default size of the size-grip element.
		/// </summary>
		public const int DefaultWidth = 16;

		private const int HTBOTTOMRIGHT = 17;

		#endregion Constants
	
		#region Constructors

		/// <summary>
		/// SizeGripUIElement constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public SizeGripUIElement(UIElement parent) : base( parent ) 
		{
		}

		#endregion Constructors
		
		#region Private Members
		
		private AccessibleObject accessibleObject = null;

		#endregion Private Members
				
		#region Public Properties

		#region StatusBar 

		/// <summary>
		///  Returning a strongly typed control of the <see cref="SizeGripUIElement"/>.
		/// </summary>
		public UltraStatusBar StatusBar
		{
			get{ return this.Control as UltraStatusBar; }
		}

		#endregion StatusBar

		#region Cursor

		/// <summary>
		/// Returns the cursor associated with this element if any
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				if ( null != this.StatusBar && this.StatusBar.CanResizeContainer() )
					return Cursors.SizeNWSE;

				return base.Cursor;
			}
		}
		#endregion Cursor

		#region IsAccessibleElement

		/// <summary>
		/// Indicates whether this element is accessible
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}
		#endregion IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns the accessibility object for the element
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( this.accessibleObject == null )
				{
					this.accessibleObject = this.StatusBar.CreateAccessibilityInstance( this );
				}

				return this.accessibleObject;
			}
		}

		#endregion //AccessibilityInstance

		#region UIRole

		/// <summary>
		/// Returns the role of the size grip element.
		/// </summary>
		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.StatusBar, StyleUtils.Role.SizeGrip ); }
		}

        #endregion //UIRole

        #endregion // Public Properties

        #region Base class overrides

        #region DrawTheme

        /// <summary>
        /// Overridden. Draws the theme
        /// </summary>
        /// <param name="drawParams"></param>
        /// <returns></returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            if (!XPThemes.StatusBar.DrawStatusBarItem(ThemedStatusBar.StatusBarItem.GripperPane, ref drawParams, this.Rect, drawParams.InvalidRect))
                return false;
			XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.Gripper, ref drawParams, this.Rect, drawParams.InvalidRect );
            return true;
        }

        #endregion //DrawTheme

        #region DrawForeground

        /// <summary>
        /// Used to draw the element's foreground
        /// </summary>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
			Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar = this.StatusBar;
			ViewStyle viewStyle = statusBar != null ? statusBar.ViewStyleResolved : ViewStyle.Standard;
			switch ( viewStyle )
			{
				case ViewStyle.Office2003:
				case ViewStyle.VisualStudio2005:
				case ViewStyle.Office2007:
					this.DrawGripper( drawParams );
					break;
				default:
				{
					Color backColor = drawParams.GetAlphaBlendColor( drawParams.AppearanceData.GetBackColor( this.Enabled ) );
					ControlPaint.DrawSizeGrip( drawParams.Graphics, backColor, this.Rect );
				}
				break;
			}
		}
    
        #endregion //DrawForeground

        #region ResizeForm
        /// <summary>
        /// Used to resize the form in a way similar to URControl.ResizeForm.
        /// </summary>
        private bool ResizeForm( MouseEventArgs e )
        {
            if ( 0 == ( e.Button & MouseButtons.Left ) )
                return false;

            UltraStatusBar statusBar = this.Control as UltraStatusBar;
            if ( null == statusBar )
                return false;
            
            if ( ! statusBar.CanResizeContainer() )
                return false;
				
			System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs( );
            statusBar.FireEvent( Infragistics.Win.UltraWinStatusBar.StatusBarEventIds.BeforeDragSizeGrip, args );

            if ( args.Cancel )
                return false;

            Control parentCtrl = this.Control.Parent;

            this.Control.Capture = false;
            Cursor.Current = Cursors.SizeNWSE;
            IntPtr result = NativeWindowMethods.StartContainerResize( parentCtrl, HTBOTTOMRIGHT );
            
            return IntPtr.Zero == result;
        }
        #endregion //ResizeForm
    
        #region OnMouseDown

        /// <summary>
        /// Called when a mouse down action is received while the mouse is over
        /// this element
        /// </summary>
        /// <param name="e"></param>
        /// <param name="adjustableArea">Indicates if element is sitting over an adjustable area</param>
        /// <param name="captureMouseForElement">Indicates whether the element should capture the mouse</param>
        /// <returns>True if element performed some action as a result of the mouse down action</returns>
        protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            if ( this.ResizeForm( e ) )
                return true;

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }
        #endregion //OnMouseDown

		#region Navigate
		/// <summary>
		/// Returns the accessibility object in the specified direction
		/// </summary>
        public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
        {
            if ( navdir == System.Windows.Forms.AccessibleNavigation.Left ||
                 navdir == System.Windows.Forms.AccessibleNavigation.Previous )
            {
                UltraStatusBar statusBar = this.StatusBar;
				
                if ( null != statusBar && statusBar.Panels.Count > 0 )
                    return statusBar.Panels[ statusBar.Panels.Count - 1 ].AccessibilityObject;
            }
            
            return base.Navigate(navdir);        
        }
		#endregion //Navigate

		#region DrawGripper
        
        private void DrawGripper( UIElementDrawParams drawParams )
		{
			Rectangle rectDraw = this.RectInsideBorders;
			bool visualStudioStyle = this.StatusBar.ViewStyleResolved == ViewStyle.Office2007;

			Color darkColor = visualStudioStyle 
				? Office2007ColorTable.Colors.StatusBarGrabHandleDarkSquare 
				: StatusBar.MSColors.GrabHandleDarkSquare;
			Color lightColor = visualStudioStyle
				? Office2007ColorTable.Colors.StatusBarGrabHandleLightSquare
				: Color.White;

			Brush brushDark = Utilities.CreateSolidBrush(darkColor);
			Brush brushLight = Utilities.CreateSolidBrush(lightColor);

			int x = rectDraw.X, y = rectDraw.Y;
            const int Width = 4;

			// calculate proper x, y position of bottom right corner for gripper
			x = rectDraw.Right - Width - 1;
			y = rectDraw.Bottom - Width - 1;

			int row = 1, squareCount = 3;

			// do  square sizing grip consisting of 3x3 gripper squares
			while ( squareCount > 0 )
			{
				// draw light square for shadow offset
				drawParams.Graphics.FillRectangle( brushLight, x + 1, y + 1, 2, 2 );

				// draw dark square for actual gripper
				drawParams.Graphics.FillRectangle( brushDark, x, y, 2, 2 );

				// move up 4 pixels for next square
				y -= Width;
				row++;

				// have we done last square in a row?
				if ( row > squareCount || y < rectDraw.Top + 1 )
				{
					// yes so move x to the left 4 pixels
					// reset  y to last square and start next row
					row = 1;
					squareCount--;
					x -= Width;
					y = rectDraw.Bottom - Width - 1;
				}
			}

			brushDark.Dispose();
			brushLight.Dispose();
		}

		#endregion //DrawGripper

		#region InitAppearance

		/// <summary>
		/// Used to initialize the appearance for this element
		/// </summary>
		/// <param name="appearance">appearance object to initialize</param>
		/// <param name="requestedProps">Flags identifying the unset properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// We want the role resolve the appearance after the StatusBar appearances (if the
			// component role has this set) so do it before base resolves the appearance.
			// 
			UltraStatusBar statusBar = this.StatusBar;
			if ( null != statusBar )
			{
				UIRole role = this.UIRole;
				if ( null != role )
				{
					Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder 
						= Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( base.GetComponentRole( ) );

					if ( resOrder.UseStyleBefore || resOrder.UseStyleAfter )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
				}
			}

            // Merge the alpha values
            //
            if (0 != (requestedProps & AppearancePropFlags.BackColorAlpha))
            {         
                appearance.BackColorAlpha = Alpha.Transparent;

                // Strip out the AppearancePropFlags that we just set since we directly set the 
                // AppearanceData property. This prevents the control.ResolveUIElementAppearance
                // method from overwriting what we've already resolved by using the ref to the
                // requestedProps we passed
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }
            
			// Resolve the themed element alpha as well. Use Transparent if not std view style.
			// 
			if ( 0 != ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) &&
				StatusBar.ViewStyleResolved != ViewStyle.Standard )
			{
				appearance.ThemedElementAlpha = Alpha.Transparent;
				requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
			}

			// Resolve the appearance...            
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{               
                // strip out the border color - we'll draw the border appropriately
                requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.BorderColor;
			}
			else if ( 0 != (requestedProps & AppearancePropFlags.ForegroundAlpha ) )
			{
				appearance.ForegroundAlpha = Alpha.Transparent;
				requestedProps = requestedProps & ~AppearancePropFlags.ForegroundAlpha;
			}

			// call the base's InitAppearance
			//
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region DrawImage

		/// <summary>
		/// Draws the element's image
		/// </summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			System.Drawing.Image objImage = drawParams.AppearanceData.GetImage( null );
			// Draw the image within the element's rectangle.
			drawParams.DrawImage( objImage, this.rectValue, false, null );
		}

		#endregion //DrawImage

		#endregion // Base Class Overrides
        
		#region SizeGripAccessibleObject Class

		/// <summary>
		/// Represents the accessibility object for the <see cref="SizeGripUIElement"/> class.
		/// </summary>
		public class SizeGripAccessibleObject : UIElementAccessibleObject
		{
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="element"></param>
            public SizeGripAccessibleObject(SizeGripUIElement element)
                : base (element, SR.GetString("AccessibleName_SizeGrip"), SR.GetString("AccessibleDesc_SizeGrip"))
            {
            }

            /// <summary>
            /// The role of the accessible in the container.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.Grip;
                }
            }

        } // SizeGripAccessibleObject Class

		#endregion //SizeGripAccessibleObject Class
	}
}
