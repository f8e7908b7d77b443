#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// Static helper methods used for measuring and rendering user interface elements.
    /// </summary>
    public partial class DrawUtility
	{		
		private const double squareRootOfTwo = 1.4142136;

		private const float MaxLayoutDimension = 100000;

        /// <summary>
        /// The shared reference form for drawing
        /// </summary>
        [ThreadStatic]
        private static System.Windows.Forms.Form s_referenceForm;

        /// <summary>
        /// Keeps track of how many times the reference form is in use.
        /// </summary>
        [ThreadStatic]
        private static int referenceFormCounter;

        /// <summary>
        /// The graphics object that is cached between BeginGraphicsCaching and EndGraphicsCaching.
        /// </summary>
        [ThreadStatic]
        private static Graphics ts_cachedGraphics = null;

        /// <summary>
        /// A private variable to cache the reference count of the graphics.
        /// We increment the count when we begin the caching, and then decrement it when we end it.
        /// We cache the reference graphics whenever this number is greater than 0.
        /// </summary>
        [ThreadStatic]
        private static int ts_cachedGraphicsRefCount = 0;

        /// <summary>
        /// Monitor lock object for color disabling
        /// </summary>        
        private static object ImageDisabledMonitorLock = new object();

        private static bool useGDIPlusTextRendering = true;

        private static SizeF screenDpi = SizeF.Empty;

        private static ColorBlend windowsVistaButtonBlendNormal;

        private static ColorBlend windowsVistaButtonBlendHighlight;

        private static ColorBlend windowsVistaButtonBlendPressed;

        private static bool disableInvalidRectRenderingOptimizations;

        private static Image imageForGraphicsFallback;

        /// <summary>
        /// Class constructor
        /// </summary>
        static DrawUtility()
		{
			try 
			{
				// Explicitly call the static InitUserPreferenceChanged so
				// we can safely catch any exception that might occur
				// while trying to register our static members with 
				// the framework's SystemEvents.
				//
				InitUserPreferenceChanged();
			}
			catch {}
		}

		/// <summary>
		/// Begins caching the reference graphics so that it is not created and disposed over and over.
		/// </summary>
		public static void BeginGraphicsCaching()
		{
            IncrementReferenceFormCounter();
            ts_cachedGraphicsRefCount++;
		}

		/// <summary>
		/// Ends caching the reference graphics. The cached graphics is disposed when the last caching scope ends.
		/// </summary>
		public static void EndGraphicsCaching()
		{
            if ( ts_cachedGraphicsRefCount > 0 )
                ts_cachedGraphicsRefCount--;

            if ( ts_cachedGraphicsRefCount < 1 && ts_cachedGraphics != null )
            {
                try                
                {
                    ts_cachedGraphics.Dispose();
                }                
                catch ( Exception )
                {
                    Debug.Assert( false, "Disposing of the Graphics object caused an error." );
                }                
                ts_cachedGraphics = null;
            }

            DecrementReferenceFormCounter();
		}

		/// <summary>
		/// This will check to see if we are caching the graphics we have. If we are, it will check to see if there is 
		/// already a graphics to be cached and return it. If not, it will create it and add it to the cache. 
		/// </summary>
		/// <param name="control">The control for creating the graphics</param>
		/// <returns>The cached graphics</returns>
		public static Graphics GetCachedGraphics( Control control )
		{
			IncrementReferenceFormCounter();

			// Check to see if there is a cached graphics
			if ( ts_cachedGraphics != null )
				return ts_cachedGraphics;

			// Create the graphics
			Graphics graphics = CreateReferenceGraphicsNoWarn( control );

            // Cache it if we are currently supposed to
            if ( ts_cachedGraphicsRefCount > 0 )
                ts_cachedGraphics = graphics;

			// Return the graphics object we just created
			return graphics;
		}

		/// <summary>
		/// This will check to see if we're caching the graphics and will dispose of the graphics accordingly. 
		/// </summary>
		/// <param name="g">The graphics object to release</param>
		public static void ReleaseCachedGraphics( Graphics g )
		{
			DecrementReferenceFormCounter();

			// If we're caching the graphics, and this is the cached graphics, don't dispose of it, we'll dispose of it when
			// we're done caching.
			if ( ts_cachedGraphicsRefCount > 0 && ts_cachedGraphics == g )
				return;

			// Dispose of the graphics
			g.Dispose();
		}

		/// <summary>
        /// Gets the <see cref="ISynchronizeInvoke"/> object that represents the InvokeRequired and Invoke methods for the Ultra element controls
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public static ISynchronizeInvoke SynchronizingObject
		{
			get
			{
				ISynchronizeInvoke objSynchronizingObject = s_ReferenceForm;

				// If the synchronizing object is a Control (which the reference form is),
				// access the Handle to ensure that one has been created for this thread.
				//
				Control c = objSynchronizingObject as Control;
				if (c != null)
				{
					bool tempNotUsed = c.Handle == IntPtr.Zero;
				}

				return objSynchronizingObject;

			}
		}

		/// <summary>
		/// Private method that gets or creates the reference form for graphics operations and handles.
		/// This method uses a ThreadStatic field so each thread will get its own reference form.
		/// </summary>
		private static System.Windows.Forms.Form s_ReferenceForm
		{
			get 
			{
				if ( null == s_referenceForm )
				{
					Form tempReferenceForm = new Form();
					tempReferenceForm.CreateControl();
					if ( null != s_referenceForm )
					{
						tempReferenceForm.Dispose();
					}
					else
					{
						s_referenceForm = tempReferenceForm;
					}
				}

				return s_referenceForm;
			}
		}

		#region Native Scroll Methods

		/// <summary>
		/// Performs a scroll operation on a control and optionally invalidates any exposed areas.
		/// </summary>
		/// <param name="control">Reference to the control to perform the scroll on</param>
		/// <param name="xAmount">The amount to scroll horizontally</param>
		/// <param name="yAmount">The amount to scroll vertically</param>
		/// <param name="scrollRect">Reference to the rectangle that indicates what part of the graphics surface will be shifted.</param>
		/// <param name="clipRect">Reference to the bounding rectangle for the clipping region that will be applied during the scroll operation.</param>
		/// <param name="updateRect">Reference to the bounding rectangle for the update region that can be performed with the next paint cycle. The update region is exposed as a result of the scroll operation.</param>
		/// <param name="eraseBackground">If true then the control will erase its background before invalidating in the exposed areas.</param>
		/// <param name="invalidate">If true then the area invalidated as a result of the scroll operation will be painted during the next paint cycle.</param>
		/// <param name="scrollChildren">If true then child <see cref="System.Windows.Forms.Control"/> objects will be scrolled.</param>
		/// <param name="smoothScrollAmount">If greater tha 0 then the specified number of milliseconds of smooth scrolling will be used. NOTE: this is only supported on Win98 and above.</param>
		/// <returns>The result of the native scroll operation indicating the complexity of the invalidated region, 0 if the control is being updated, or 2 if the scroll failed and the area was invalidated instead.</returns>
		public static int ScrollControl( Control control, int xAmount, int yAmount, Rectangle scrollRect, Rectangle clipRect, ref Rectangle updateRect, bool eraseBackground, bool invalidate, bool scrollChildren, short smoothScrollAmount )
		{
			if ( UltraControlBase.IsUpdatingHelper( control ) )
				return 0;

			try
			{
				// Test for SecurityPermissionFlag.UnmanagedCode, which is
				// required to call native Win32 methods and throws a SecurityException
				// if it hasn't been granted.  This exception will bubble up.
				SecurityPermission sp =
					new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				sp.Demand();
				sp.Assert();

				NativeWindowMethods.RECT localRectangle = NativeWindowMethods.RECT.FromRectangle( scrollRect );
				NativeWindowMethods.RECT localClipRectangle = NativeWindowMethods.RECT.FromRectangle( clipRect );
				NativeWindowMethods.RECT localUpdateRectangle = new NativeWindowMethods.RECT( 0,0,0,0);

				
				int flags = 0;

				if ( eraseBackground ) flags |= 4;// SW_ERASE
				if ( invalidate ) flags |= 2;// SW_INVALIDATE
				if ( scrollChildren ) flags |= 1;// SW_SCROLLCHILDREN

				if ( smoothScrollAmount > 0 )
				{
					int ss = (int)smoothScrollAmount;
					ss *= 0x10000;// the duration goes into the high word
					flags |= 16 | ss;// SW_SMOOTHSCROLL
				}

                int result = NativeWindowMethods.ScrollWindowExApi(control.Handle, xAmount, yAmount,
                    ref localRectangle, ref localClipRectangle, IntPtr.Zero, ref localUpdateRectangle, flags);
				
                updateRect = new Rectangle(localUpdateRectangle.left, localUpdateRectangle.top, localUpdateRectangle.right - localUpdateRectangle.left, localUpdateRectangle.bottom - localUpdateRectangle.top);

				return result;
			}
			catch
			{
				// if we get an exception just invalidate the control with the translated rect
				scrollRect.Inflate( System.Math.Abs( xAmount ), System.Math.Abs( yAmount ) );
				control.Invalidate( scrollRect, eraseBackground );

				return 2;
			}

		}
		#endregion //	Native Scroll Methods

		#region CreateReferenceGraphics

		/// <summary>
		/// Creates a graphics object that can be used for measuring.
		/// </summary>
		/// <param name="control">The control for creating the graphics</param>
		/// <returns>A new graphics object</returns>
		[ Obsolete( "Optimization - use the new GetCachedGraphics and ReleaseCachedGraphics methods instead.", false ) ]
		public static System.Drawing.Graphics CreateReferenceGraphics( Control control )
		{
            return CreateReferenceGraphicsNoWarn(control);              
		}

		
		internal static System.Drawing.Graphics CreateReferenceGraphicsNoWarn( Control control )
		{
			try 
			{
				// Assert the UI permission so the caller won't see a SecurityException
				UIPermission perm = new UIPermission( UIPermissionWindow.SafeSubWindows );
				perm.Assert();

				// Go through the control's graphics if we can
				//
				if (control != null && control.Created && control.IsHandleCreated)
				{
					return control.CreateGraphics( );
				}

                Graphics g = null;

                try
                {
                    Form syncongForm = s_ReferenceForm;
                    if (syncongForm != null)
                        g = syncongForm.CreateGraphics();
                    else
                        g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
                }
                catch ( Exception )
                {
                    // fall back to the passed-in control below
                }

                if ( g == null )
                {
                    try
                    {
                        // try using the passed-in control
                        g = control.FindForm().CreateGraphics();
                    }
                    catch ( Exception )
                    {
                        // ignore
                    }
                }
                if (g == null && control != null)
                    g = control.CreateGraphics();

				return g;
			}
			catch ( System.Security.SecurityException )
			{
				if ( DrawUtility.imageForGraphicsFallback == null )
					DrawUtility.imageForGraphicsFallback = new Bitmap( 1, 1 );

				return Graphics.FromImage( DrawUtility.imageForGraphicsFallback );
			}
		}

		#endregion // CreateReferenceGraphics
			
		#region CalculateBorderWidths

		/// <summary>
		/// Calculates UIElementBorderWidths for a UIElementBorderStyle.
		/// </summary>
		/// <param name="style">UIElementBorderStyle to calculate widths on</param>
		/// <returns>UIElementBorderWidths created from the provided UIElementBorderStyle</returns>
		/// <seealso cref="UIElementBorderStyle"/>
		/// <seealso cref="UIElementBorderWidths"/>
		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle style )
		{
			return DrawUtility.CalculateBorderWidths( style, System.Windows.Forms.Border3DSide.All,null);
		}

		/// <summary>
		/// Calculates UIElementBorderWidths for a UIElementBorderStyle.
		/// </summary>
		/// <param name="style">UIElementBorderStyle to calculate widths on</param>
		/// <param name="isFlatMode">true if flat button mode is enabled; otherwise, false</param>
		/// <returns>UIElementBorderWidths created from the provided UIElementBorderStyle</returns>
		/// <seealso cref="UIElementBorderStyle"/>
		/// <seealso cref="UIElementBorderWidths"/>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, bool isFlatMode)
		{
			return CalculateBorderWidths(style, System.Windows.Forms.Border3DSide.All, isFlatMode);
		}

		/// <summary>
		/// Calculates UIElementBorderWidths for a UIElementBorderStyle.
		/// </summary>
		/// <param name="style">UIElementBorderStyle to calculate widths on</param>
		/// <param name="sides">Sides</param>
		/// <returns>UIElementBorderWidths created from the provided UIElementBorderStyle</returns>
		/// <seealso cref="UIElementBorderStyle"/>
		/// <seealso cref="UIElementBorderWidths"/>
		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle style, 
																	System.Windows.Forms.Border3DSide sides )
		{
			return DrawUtility.CalculateBorderWidths( style, sides, null );
		}

		/// <summary>
		/// Calculates UIElementBorderWidths for a UIElementBorderStyle.
		/// </summary>
		/// <param name="style">UIElementBorderStyle to calculate widths on</param>
		/// <param name="sides">Sides</param>
		/// <param name="element">Element whose control determines whether the flat equivalent of <paramref name="style"/> is used.</param>
		/// <returns>UIElementBorderWidths created from the provided UIElementBorderStyle</returns>
		/// <seealso cref="UIElementBorderStyle"/>
		/// <seealso cref="UIElementBorderWidths"/>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides, UIElement element)
		{
			style = AdjustBorderStyle(style, element);

			return CalculateBorderWidthsHelper(style, sides);
		}

		/// <summary>
		/// Calculates UIElementBorderWidths for a UIElementBorderStyle.
		/// </summary>
		/// <param name="style">UIElementBorderStyle to calculate widths on</param>
		/// <param name="sides">Sides</param>
		/// <param name="isFlatMode">true if flat button mode is enabled; otherwise, false</param>
		/// <returns>UIElementBorderWidths created from the provided UIElementBorderStyle</returns>
		/// <seealso cref="UIElementBorderStyle"/>
		/// <seealso cref="UIElementBorderWidths"/>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides, bool isFlatMode)
		{
			style = AdjustBorderStyle(style, isFlatMode);

			return CalculateBorderWidthsHelper(style, sides);
		}

		private static UIElementBorderWidths CalculateBorderWidthsHelper(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides)
		{
			UIElementBorderWidths widths = new UIElementBorderWidths();
			int widthFactor = 0;
			int rightFactor = 0;

			switch ( style )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.WindowsVista:
					widthFactor = 1;
					rightFactor = 1;
					break;
					
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.TwoColor:
					widthFactor = 2;
					rightFactor = 2;
					break;

				case UIElementBorderStyle.InsetSoft:
					widthFactor = 1;
					rightFactor= 1;
					break;

				case UIElementBorderStyle.RaisedSoft:
					widthFactor = 1;
					rightFactor= 1;
					break;

				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded3:
				case UIElementBorderStyle.Rounded4Thick:					
					widthFactor = 2;
					rightFactor = 2;
					break;

				case UIElementBorderStyle.Rounded1Etched:
				case UIElementBorderStyle.Rounded4:
					widthFactor = 3;
					rightFactor= 3;
					break;
			}

			// The widths of the LRTB sides are based on the given factors and whether or not the sides are Border3DSide flagged to exist
			if ( ( Border3DSide.Left & sides ) != 0 )
				widths.Left = widthFactor;
			else
				widths.Left = 0;

			if ( ( Border3DSide.Top & sides ) != 0 )
				widths.Top = widthFactor;
			else
				widths.Top = 0;

			// Only the right/bottom borders use the rightFactor
			if ( ( Border3DSide.Right & sides ) != 0 )
				widths.Right = rightFactor;
			else
				widths.Right = 0;

			if ( ( Border3DSide.Bottom & sides ) != 0 )
				widths.Bottom = rightFactor;
			else
				widths.Bottom = 0;

			return widths;
		}

		#endregion // CalculateBorderWidths

		#region CalculateButtonBorderWidths
		/// <summary>
		/// Calculates UIElementBorderWidths for a UIElementButtonStyle.
		/// </summary>
		/// <param name="buttonStyle">UIElementButtonStyle to calculate widths on</param>
		/// <param name="buttonState">UIElementButtonState used to determine which values to use out of the button style's possible sizes</param>
		/// <returns>UIElementBorderWidths created from the provided UIElementButtonStyle</returns>
		/// <seealso cref="UIElementButtonState"/>
		/// <seealso cref="UIElementButtonStyle"/>
		/// <seealso cref="UIElementBorderWidths"/>
		public static UIElementBorderWidths CalculateButtonBorderWidths( UIElementButtonStyle buttonStyle, 
																		UIElementButtonState buttonState )
		{
			return DrawUtility.CalculateButtonBorderWidths( buttonStyle, buttonState, Border3DSide.All, null, false );
		}

		/// <summary>
		/// Calculates UIElementBorderWidths for a UIElementButtonStyle on the specified sides.
		/// </summary>
		/// <param name="buttonStyle">UIElementButtonStyle to calculate widths on</param>
		/// <param name="buttonState">UIElementButtonState used to determine which values to use out of the button style's possible sizes</param>
		/// <param name="sides">The sides that have a border</param>
		/// <param name="element">UIElement from which to inherit flat mode</param>
		/// <param name="smallestInsideRect">Determines whether to use the widths that leave the smallest inner area.</param>
		/// <returns>UIElementBorderWidths created from the provided UIElementButtonStyle</returns>
		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides, UIElement element, bool smallestInsideRect)
		{
			buttonStyle = AdjustedButtonStyle(buttonStyle, element);

			if ( ( buttonState & UIElementButtonState.ForceFlat ) != 0 )
				buttonStyle = AdjustedButtonStyle(buttonStyle, true);

			UIElementBorderWidths widths = new UIElementBorderWidths();
			int widthFactor = 0;
			int rightFactor = 0;

			// An inactive button is measured without any of its other states
			bool inactive = ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive;
			if ( inactive )
			{
				buttonState = 0;
			}

			bool mouseDown = ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;
			bool mouseOver = ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;

			switch( buttonStyle )
			{
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.Button3D:

					if ( smallestInsideRect )
						widthFactor = rightFactor = 2;
					else if ( mouseDown && mouseOver )
						widthFactor = rightFactor = 1;
					else
						widthFactor = rightFactor = 2;

					break;

				case UIElementButtonStyle.ButtonSoft:
					widthFactor = rightFactor = 1;
					break;

				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.ButtonFlatOverlap:
				case UIElementButtonStyle.ImageBackgroundBorderFill:
					widthFactor = rightFactor = 1;
					break;
				
				case UIElementButtonStyle.Borderless:

					if ( smallestInsideRect || mouseDown || mouseOver )
						widthFactor = rightFactor = 1;
					break;
				
				case UIElementButtonStyle.ButtonSoftExtended:
					
					// don't allow hot tracking
					widthFactor = rightFactor = 1;

					break;

				case UIElementButtonStyle.OfficeXPToolbarButton:

					if ( smallestInsideRect || mouseDown || mouseOver )
						widthFactor = rightFactor = 1;
					break;

				case UIElementButtonStyle.Popup:

					if ( smallestInsideRect )
						widthFactor = rightFactor = 2;
					else if ( mouseDown && mouseOver )
						widthFactor = rightFactor = 1;
					else if ( mouseDown || mouseOver )
						widthFactor = rightFactor = 2;
					else
						widthFactor = rightFactor = 1;
					break;

				case UIElementButtonStyle.PopupBorderless:

					if ( smallestInsideRect )
						widthFactor = rightFactor = 2;
					else if ( mouseDown && mouseOver )
						widthFactor = rightFactor = 1;
					else if ( mouseDown || mouseOver )
						widthFactor = rightFactor = 2;
					break;

				case UIElementButtonStyle.FlatBorderless:
					break;

				case UIElementButtonStyle.PopupSoft:

					if ( smallestInsideRect || mouseDown || mouseOver )
						widthFactor = rightFactor = 2;
					else
						widthFactor = rightFactor = 1;
					break;

				case UIElementButtonStyle.PopupSoftBorderless:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:

					if ( smallestInsideRect || mouseDown || mouseOver )
						widthFactor = rightFactor = 2;
					break;

				case UIElementButtonStyle.Button3DOldStyle:
					widthFactor = rightFactor = 2;
					break;

				case UIElementButtonStyle.WindowsXPCommandButton:

					if ( smallestInsideRect || mouseDown || mouseOver )
						widthFactor = rightFactor = 3;
					break;

				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:

					if ( smallestInsideRect || mouseDown || mouseOver )
						widthFactor = rightFactor = 0;
					break;

				case UIElementButtonStyle.ScenicRibbonButton:

					if ( smallestInsideRect || mouseDown || mouseOver )
						widthFactor = rightFactor = 1;
					break;
			}

			if ( ( Border3DSide.Left & sides ) != 0 )
				widths.Left  = widthFactor;
			else
				widths.Left = 0;
			if ( ( Border3DSide.Top & sides ) != 0 )
				widths.Top = widthFactor;
			else
				widths.Top = 0;
			if ( ( Border3DSide.Right & sides ) != 0 )
				widths.Right = rightFactor;
			else
				widths.Right = 0;
			if ( ( Border3DSide.Bottom & sides ) != 0 )
				widths.Bottom = rightFactor;
			else
				widths.Bottom = 0;

			return widths;
		}

		/// <summary>
		/// Returns a new Rectangle based on the provided button style and rect. This is useful for determining the 
		/// usable region for painting the content of a button with specific style.
		/// </summary>
		/// <param name="buttonStyle">The button style</param>
		/// <param name="rect">The bounds of the button, which will be adjusted based on its style to create a new Rect 
		/// representing the "smallest" area the button can occupy. This is the region that should remain unobscured by 
		/// underlayered button borders</param>
		/// <param name="element">UIElement inside of which the button will reside</param>
		/// <returns>A new Rectangle representing the "smallest" area the button's content region can occupy</returns>
		public static Rectangle CalculateSmallestButtonClientRect( UIElementButtonStyle buttonStyle, Rectangle rect, UIElement element)
		{
			// If we don't have an element, we don't know the inner rect size, so just return the rect
			if ( element == null )
				return rect;

			UIElementBorderWidths widths = DrawUtility.CalculateButtonBorderWidths( buttonStyle, 0, element.BorderSides, element, true );

			// If all the borders are the same, we can just inflate the bounds evenly.
			if ( widths.Left == widths.Right && widths.Top == widths.Bottom )
				rect.Inflate( -widths.Left, -widths.Top );
			else
			{
				if ( widths.Left > 0 )
				{
					rect.Width -= widths.Left;
					rect.X += widths.Left;
				}

				if ( widths.Top > 0 )
				{
					rect.Height -= widths.Top;
					rect.Y += widths.Top;
				}

				if ( widths.Right > 0 )
					rect.Width -= widths.Right;

				if ( widths.Bottom > 0 )
					rect.Height -= widths.Bottom;
			}

			return rect;
		}
		#endregion //	CalculateButtonBorderWidths

		#region AdjustBorderStyle
		/// <summary>
		/// Returns the border style to use for the specified element, taking its control's flat mode and printing into account.
		/// </summary>
		/// <param name="borderStyle">UIElementBorderStyle to adjust</param>
		/// <param name="element">UIElement whose control determines whether the flat equivalent is used.</param>
		/// <returns>The adjusted UIElementBorderStyle</returns>
		/// <seealso cref="UIElementBorderStyle"/>
		public static UIElementBorderStyle AdjustBorderStyle( UIElementBorderStyle borderStyle, UIElement element )
		{
			if ( UIElementBorderStyle.Solid != borderStyle && null != element )
			{
				ControlUIElementBase controlUIElement = element.ControlElement;
				if ( controlUIElement != null )
				{
					return DrawUtility.AdjustBorderStyle( borderStyle, 
						controlUIElement.IsPrint || controlUIElement.UltraControl.IsFlatMode );
				}
			}

			return borderStyle;
		}

        /// <summary>
        /// Equivalent to the DrawUtility.AdjustBorderStyle(UIElementBorderStyle,UIElement) method
        /// except you can specify your own flat setting instead of it relying on the UIElement.
        /// </summary>
        /// <param name="borderStyle">UIElementBorderStyle to adjust</param>
        /// <param name="flat">If true, 3D border styles are replaced by their flat equivalents.</param>
        /// <returns>The adjusted UIElementBorderStyle</returns>
        /// <seealso cref="UIElementBorderStyle"/>
        public static UIElementBorderStyle AdjustBorderStyle( UIElementBorderStyle borderStyle, bool flat )
		{
			if ( flat )
			{
				switch ( borderStyle )
				{
					case UIElementBorderStyle.Inset:
					case UIElementBorderStyle.Raised:
					case UIElementBorderStyle.InsetSoft:
					case UIElementBorderStyle.RaisedSoft:
					case UIElementBorderStyle.Etched:
						return UIElementBorderStyle.Solid;

					case UIElementBorderStyle.Rounded1:
						break;

					case UIElementBorderStyle.Rounded1Etched:
						return UIElementBorderStyle.Rounded1;
				}
			}

			return borderStyle;
		}
		#endregion //	AdjustBorderStyle

		#region AdjustedButtonStyle
		/// <summary>
		/// Returns a UIElementButtonStyle object that represents the UIElementButtonStyle passed in after it has been 
		/// converted to its flat mode equivalent
		/// </summary>
		/// <param name="buttonStyle">UIElementButtonStyle to get the adjusted version of</param>
		/// <param name="element">UIElement from which to inherit flat mode</param>
		/// <returns>A UIElementButtonStyle object that represents the UIElementButtonStyle passed in after it has been 
		/// converted to its flat mode equivalent</returns>
		/// <seealso cref="UIElementButtonStyle"/>
		public static UIElementButtonStyle AdjustedButtonStyle( UIElementButtonStyle buttonStyle, UIElement element )
		{
			if ( null != element )
			{
				ControlUIElementBase controlUIElement = element.ControlElement;
				if ( controlUIElement != null )
				{
					return DrawUtility.AdjustedButtonStyle
						( 
							buttonStyle, 
							controlUIElement.IsPrint || controlUIElement.UltraControl.IsFlatMode
						);
				}
			}

			return buttonStyle;
		}

		/// <summary>
		/// Returns a UIElementButtonStyle object that represents the UIElementButtonStyle passed in after it has been 
		/// converted to its flat mode equivalent
		/// </summary>
		/// <param name="buttonStyle">UIElementButtonStyle to get the adjusted version of</param>
		/// <param name="flat">Whether to return a mode that is flat or 3d</param>
		/// <returns>
		/// If "flat" is true, it returns the UIElementButtonStyle passed in after it has been 
		/// converted to its flat mode equivalent, otherwise, it returns the UIElementButtonStyle passed in
		/// </returns>
		/// <seealso cref="UIElementButtonStyle"/>
		public static UIElementButtonStyle AdjustedButtonStyle( UIElementButtonStyle buttonStyle, bool flat )
		{
			// The variants of a style are drawn as that style.
			switch ( buttonStyle )
			{
				case UIElementButtonStyle.OfficeCompressedToolbar:
				case UIElementButtonStyle.Office2003ContextMenuButton:
					buttonStyle = UIElementButtonStyle.Office2003ToolbarButton;
					break;
				case UIElementButtonStyle.Office2007SlimRibbonButton:
				case UIElementButtonStyle.Office2007ButtonSquare:
				case UIElementButtonStyle.RibbonButtonToolbarTop:
				case UIElementButtonStyle.RibbonButtonToolbarBottom:
					buttonStyle = UIElementButtonStyle.Office2007RibbonButton;
					break;
				case UIElementButtonStyle.ScenicRibbonButtonEmbossed:
				case UIElementButtonStyle.ScenicRibbonButtonFlat:
					buttonStyle = UIElementButtonStyle.ScenicRibbonButton;
					break;
				case UIElementButtonStyle.WindowsCommonDialog:
					buttonStyle = UIElementButtonStyle.WindowsVistaButton;
					break;
				case UIElementButtonStyle.WindowsVistaStateButton:
					buttonStyle = UIElementButtonStyle.WindowsVistaToolbarButton;
					break;
			}

			if ( !flat )
				return buttonStyle;

			switch( buttonStyle )
			{
				case UIElementButtonStyle.Default:
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.Popup:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
					return UIElementButtonStyle.Flat;

				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.ButtonFlatOverlap:
				case UIElementButtonStyle.PopupSoft:
				case UIElementButtonStyle.PopupBorderless:
					return UIElementButtonStyle.FlatBorderless;

				// At this point, anything that's already flat or what we want in flat mode, we want to return unmodified
				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.PopupSoftBorderless:
				case UIElementButtonStyle.Borderless:
				case UIElementButtonStyle.ButtonSoftExtended:
				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.WindowsXPCommandButton:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				default:
					// Do nothing
					break;
			}

			return buttonStyle;
		}
		#endregion //	AdjustedButtonStyle

		#region AdjustHAlign
		/// <summary>
		/// Moves a rectangle over horizontally based on the applied HAlign. The method overwrites its innerRect argument.
		/// </summary>
		/// <param name="hAlign">
		/// Horizontal alignment setting to adjust inner rectangle with. A value of <see cref="HAlign.Default"/> is treated as <see cref="HAlign.Left"/>.
		/// </param>
		/// <param name="innerRect">
		/// As input, the inner rectangle who's X value needs to overwritten.<br/> As output, the horizontally adjusted inner
		/// rectangle based on the provided HAlign and the outer rect.
		/// </param>
		/// <param name="outerRect">
		/// The enclosing rectangle that is used to determine what the inner rectangle should be offset by (left, right, or
		/// center) based on the provided alignment.
		/// </param>
		public static void AdjustHAlign( HAlign hAlign, ref Rectangle innerRect, Rectangle outerRect )
		{
            switch (hAlign)
            {
                case HAlign.Right:
                    innerRect.X = outerRect.Right - innerRect.Width;
                    break;
                case HAlign.Center:
                    innerRect.X = outerRect.Left + (outerRect.Width - innerRect.Width) / 2;
                    break;
                case HAlign.Left:
                default:
                    innerRect.X = outerRect.X;
                    break;
            }
		}
		#endregion //	AdjustHAlign

		#region AdjustVAlign
		/// <summary>
		/// Moves a rectangle over vertically based on the applied VAlign. The method overwrites its innerRect argument.
		/// </summary>
		/// <param name="vAlign">
		/// Vertical alignment setting to adjust inner rectangle with. A value of <see cref="VAlign.Default"/> is treated as <see cref="VAlign.Top"/>.
		/// </param>
		/// <param name="innerRect">
		/// As input, the inner rectangle who's Y value needs to overwritten.<br/> As output, the vertically adjusted inner
		/// rectangle based on the provided VAlign and the outer rect.
		/// </param>
		/// <param name="outerRect">
		/// The enclosing rectangle that is used to determine what the inner rectangle should be offset by (top, bottom, or
		/// center) based on the provided alignment.
		/// </param>
		public static void AdjustVAlign( VAlign vAlign, ref Rectangle innerRect, Rectangle outerRect )
		{
            switch (vAlign)
            {
                case VAlign.Bottom:
                    innerRect.Y = outerRect.Bottom - innerRect.Height;
                    break;
                case VAlign.Middle:
                    innerRect.Y = outerRect.Y + (outerRect.Height - innerRect.Height) / 2;
                    break;
                case VAlign.Top:
                default:
                    innerRect.Y = outerRect.Y;
                    break;
            }
        }
		#endregion //	AdjustVAlign

        #region DrawBackColor

        /// <summary>
		/// Helper function to do DrawBackColor
		/// </summary>
		/// <param name="graphics">Graphics object reference to draw upon</param>
		/// <param name="rect">Rectangle into which the back color should or should not be drawn, depending on the implementation and arguments of the drawing algorithm in question</param>
		/// <param name="invalidRect">Invalid clipping rectangle, used to determine if drawing is necessary or not. Use <see cref="Rectangle.Empty"/> to assume the whole <paramref name="rect"/> that was passed in.</param>
		/// <param name="appearanceData">Structure which contains varying display properties such as color information, opacity percentages, images</param>
		/// <param name="enabled">Indicates whether to draw enabled or disabled colors</param>
		/// <seealso cref="GradientStyle.GammaCorrect"/>
		/// <seealso cref="AlphaBlendMode"/>
		/// <seealso cref="AppearanceData"/>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Obsolete("Use overload that takes a Control as its 1st parameter. This is required to support the new GradientAlignment property on Appearance.", false) ]
		public static void DrawBackColor( System.Drawing.Graphics graphics, 
			          ref AppearanceData appearanceData,
			          Rectangle rect,
			          Rectangle invalidRect,
			          bool enabled )
		{
			DrawUtility.DrawBackColor( null, graphics, ref appearanceData, rect, invalidRect, enabled, null, AlphaBlendMode.Disabled, null );
		}

		/// <summary>
		/// Helper function to do DrawBackColor
		/// </summary>
		/// <param name="control">Control for which color is being rendered.</param>
		/// <param name="graphics">Graphics object reference to draw upon</param>
		/// <param name="rect">Rectangle into which the back color should or should not be drawn, depending on the implementation and arguments of the drawing algorithm in question</param>
		/// <param name="invalidRect">Invalid clipping rectangle, used to determine if drawing is necessary or not. Use <see cref="Rectangle.Empty"/> to assume the whole <paramref name="rect"/> that was passed in.</param>
		/// <param name="appearanceData">Structure which contains varying display properties such as color information, opacity percentages, images</param>
		/// <param name="enabled">Indicates whether to draw enabled or disabled colors</param>
		/// <seealso cref="GradientStyle.GammaCorrect"/>
		/// <seealso cref="AlphaBlendMode"/>
		/// <seealso cref="AppearanceData"/>
		public static void DrawBackColor( System.Windows.Forms.Control control,
										System.Drawing.Graphics graphics, 
										  ref AppearanceData appearanceData,
										  Rectangle rect,
										  Rectangle invalidRect,
										  bool enabled )
		{
			DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, null, AlphaBlendMode.Disabled, null );
		}

		/// <summary>
		/// Helper function to do DrawBackColor
		/// </summary>
		/// <param name="graphics">Graphics object reference to draw upon</param>
		/// <param name="rect">Rectangle into which the back color should or should not be drawn, depending on the implementation and arguments of the drawing algorithm in question</param>
		/// <param name="invalidRect">Invalid clipping rectangle, used to determine if drawing is necessary or not. Use <see cref="Rectangle.Empty"/> to assume the whole <paramref name="rect"/> that was passed in.</param>
		/// <param name="appearanceData">Structure which contains varying display properties such as color information, opacity percentages, images</param>
		/// <param name="enabled">Indicates whether to draw enabled or disabled colors</param>
		/// <param name="alphaBlendMode">See <see cref="AlphaBlendMode"/> for more information</param>
		/// <seealso cref="GradientStyle.GammaCorrect"/>
		/// <seealso cref="AlphaBlendMode"/>
		/// <seealso cref="AppearanceData"/>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Obsolete("Use overload that takes a Control as its 1st parameter. This is required to support the new GradientAlignment property on Appearance.", false) ]
		public static void DrawBackColor( System.Drawing.Graphics graphics, 
													ref AppearanceData appearanceData,
													Rectangle rect,
													Rectangle invalidRect,
													bool enabled,
													AlphaBlendMode alphaBlendMode )
		{
			DrawUtility.DrawBackColor( null, graphics, ref appearanceData, rect, invalidRect, enabled, null, alphaBlendMode, null );
		}

		/// <summary>
		/// Helper function to do DrawBackColor
		/// </summary>
		/// <param name="control">Control for which color is being rendered.</param>
		/// <param name="graphics">Graphics object reference to draw upon</param>
		/// <param name="rect">Rectangle into which the back color should or should not be drawn, depending on the implementation and arguments of the drawing algorithm in question</param>
		/// <param name="invalidRect">Invalid clipping rectangle, used to determine if drawing is necessary or not. Use <see cref="Rectangle.Empty"/> to assume the whole <paramref name="rect"/> that was passed in.</param>
		/// <param name="appearanceData">Structure which contains varying display properties such as color information, opacity percentages, images</param>
		/// <param name="enabled">Indicates whether to draw enabled or disabled colors</param>
		/// <param name="alphaBlendMode">See <see cref="AlphaBlendMode"/> for more information</param>
		/// <seealso cref="GradientStyle.GammaCorrect"/>
		/// <seealso cref="AlphaBlendMode"/>
		/// <seealso cref="AppearanceData"/>
		public static void DrawBackColor( System.Windows.Forms.Control control,
													System.Drawing.Graphics graphics, 
													ref AppearanceData appearanceData,
													Rectangle rect,
													Rectangle invalidRect,
													bool enabled,
													AlphaBlendMode alphaBlendMode )
		{
			DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, null, alphaBlendMode, null );
		}

		/// <summary>
		/// Helper function to do DrawBackColor
		/// </summary>
		/// <param name="control">Control for which color is being rendered.</param>
		/// <param name="graphics">Graphics object reference to draw upon</param>
		/// <param name="rect">Rectangle into which the back color should or should not be drawn, depending on the implementation and arguments of the drawing algorithm in question</param>
		/// <param name="invalidRect">Invalid clipping rectangle, used to determine if drawing is necessary or not. Use <see cref="Rectangle.Empty"/> to assume the whole <paramref name="rect"/> that was passed in.</param>
		/// <param name="appearanceData">Structure which contains varying display properties such as color information, opacity percentages, images</param>
		/// <param name="enabled">Indicates whether to draw enabled or disabled colors</param>
		/// <param name="alphaBlendMode">See <see cref="AlphaBlendMode"/> for more information</param>
		/// <param name="colorRenderMode">Determines the mechanism in which the colors should be rendered, <see cref="ColorRenderMode"/> for more information or what options are valid.</param>
		/// <seealso cref="GradientStyle.GammaCorrect"/>
		/// <seealso cref="AlphaBlendMode"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="ColorRenderMode"/>
		public static void DrawBackColor( System.Windows.Forms.Control control,
										System.Drawing.Graphics graphics, 
										  ref AppearanceData appearanceData,
										  Rectangle rect,
										  Rectangle invalidRect,
										  bool enabled,
										  AlphaBlendMode alphaBlendMode,
										  ColorRenderMode colorRenderMode )
		{
			// Render with a temporary cache that is disposed of
			// when we are finished rendering the colors.
			//            
			using ( TempDrawCache tempCache = new TempDrawCache( graphics, colorRenderMode ) )
			{
				DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, tempCache, alphaBlendMode, null );
			}

		}

		/// <summary>
		/// Helper function to do DrawBackColor
		/// </summary>
		/// <param name="control">Control for which color is being rendered.</param>
		/// <param name="graphics">Graphics object reference to draw upon</param>
		/// <param name="rect">Rectangle into which the back color should or should not be drawn, depending on the implementation and arguments of the drawing algorithm in question</param>
		/// <param name="invalidRect">Invalid clipping rectangle, used to determine if drawing is necessary or not. Use <see cref="Rectangle.Empty"/> to assume the whole <paramref name="rect"/> that was passed in.</param>
		/// <param name="appearanceData">Structure which contains varying display properties such as color information, opacity percentages, images</param>
		/// <param name="enabled">Indicates whether to draw enabled or disabled colors</param>
		/// <param name="alphaBlendMode">See <see cref="AlphaBlendMode"/> for more information</param>
		/// <param name="colorRenderMode">Determines the mechanism in which the colors should be rendered, <see cref="ColorRenderMode"/> for more information or what options are valid.</param>
		/// <param name="blend">Determines a custom blend mechanism for the gradient</param>
		/// <seealso cref="GradientStyle.GammaCorrect"/>
		/// <seealso cref="AlphaBlendMode"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="ColorRenderMode"/>
		public static void DrawBackColor( System.Windows.Forms.Control control,
										  System.Drawing.Graphics graphics, 
										  ref AppearanceData appearanceData,
										  Rectangle rect,
										  Rectangle invalidRect,
										  bool enabled,
										  AlphaBlendMode alphaBlendMode,
										  ColorRenderMode colorRenderMode,
										  Blend blend )
		{
			// Render with a temporary cache that is disposed of
			// when we are finished rendering the colors.
			//            
			using ( TempDrawCache tempCache = new TempDrawCache( graphics, colorRenderMode ) )
			{
				DrawUtility.DrawBackColor( control, graphics, ref appearanceData, rect, invalidRect, enabled, tempCache, alphaBlendMode, blend );
			}

		}
		#endregion //	DrawBackColor
	}
}
