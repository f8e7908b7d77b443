/*
 * Computes and caches a set of static colors for toolbar and menu drawing, blended from the
 * current Windows system colors. The static constructor subscribes to
 * SystemEvents.UserPreferenceChanged when permitted and then runs ResetColors once. That fills the
 * cached fields before any property is read and recomputes them whenever the user changes system
 * settings. ResetColors also records whether the display reports more than 8 bits per pixel, or
 * whether that check could not be made. Most properties return their cached blend only in that
 * case and otherwise fall back to a plain system color. ColorFromHLS, helped by ToRGBHelper,
 * converts hue, luminance and saturation to RGB and is public as well.
 */
using System;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Infragistics.Shared
{
	///<summary>
	///	Color utility.
	///</summary>
	[ComVisible(false)]
	public class XPItemColor 
	{
		#region Private Variables

		/// <summary>
		/// Index passed to GetDeviceCapsApi; 12 is the Win32 GetDeviceCaps index for bits per
		/// pixel.
		/// </summary>
		private const int BITSPIXEL = 12;

		/// <summary>
		/// Cached results of ResetColors, read only through the properties below, which ignore them
		/// when highColor is false.
		/// </summary>
		private static Color  toolBar;
		private static Color  highlightMouseOver;		
		private static Color  highlightMouseDown;		
		private static Color  menuDroppedBorder;		
		private static Color  menuIconAreaExpanded;		
		private static Color  menuDroppedBackColor;		
		private static Color  floaterBorder;		
		private static Color  disabledToolShadow;		
		private static Color  toolSeparator;		
		private static Color  highlightstateToolPressed;		
		private static Color raisedPictureShadow;		
		/// <summary>
		/// False only when the last ResetColors measured 8 or fewer bits per pixel.
		/// </summary>
		private static bool   highColor;

		#endregion

		#region Constructor
		static XPItemColor() 
		{
			highColor = true;
			try 
			{
				// The Assert lets the SystemEvents subscription proceed even when callers higher
				// up the stack lack UI permission. If the Assert or the subscription throws, the
				// catch leaves the colors computed once here and never refreshed.
				new UIPermission(UIPermissionWindow.AllWindows).Assert();					
				InitUserPreferenceChanged();
			} 
			catch 
			{
				// We don't have enough permissions; can't register for
				// changed notifications.
			}

			// Runs whether or not the subscription succeeded, so every cached color has a value
			// once the type is initialized.
			ResetColors();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Rebuilds all cached colors and the high-color flag after any user preference change,
		/// without checking the change category.
		/// </summary>
		private static void UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e) 
		{
			ResetColors();
		}

		#endregion

		#region Properties

		///<summary>
		///	Display supports high color or not.
		///</summary>
		public static bool HighColor 
		{
			get 
			{
				return highColor;
			}
		}

		///<summary>
		///	Color for ToolBar Alike Panels.
		///</summary>
		 public static Color ToolBar
		 { 
			// Each conditional property below follows this pattern: the cached blend on a
			// high-color display, a fixed system color otherwise.
			get
			{
				if (highColor)
					return toolBar;
				else
					return SystemColors.Control;
			}
		}

		///<summary>
		///	Color for Main Menu.
		///</summary>
		public static Color MenuBar 
		{
			// Has no high-color branch and reads the system color on each call, like
			// HighlightBorder, MenuIconArea and FloaterCaption.
			get 
			{
				return SystemColors.Control;
			}
		}

		///<summary>
		///	Color for Highlight border.
		///</summary>
		public static Color HighlightBorder 
		{
			get 
			{
				return SystemColors.Highlight;
			}
		}

		///<summary>
		///	Color for Highlight by MouseOver.
		///</summary>
		public static Color HighlightMouseOver 
		{
			get 
			{
				if (highColor)
					return highlightMouseOver;
				else
					return SystemColors.Window;
			}
		}

		///<summary>
		///	Color for Highlight by MouseDown.
		///</summary>
		public static Color HighlightMouseDown 
		{
			get 
			{
				if (highColor)
					return highlightMouseDown;
				else
					return SystemColors.Highlight;
			}
		}

		///<summary>
		///	Color for Menu border.
		///</summary>
		public static Color MenuDroppedBorder 
		{
			get 
			{
				if (highColor)
					return menuDroppedBorder;
				else
					return Color.Black;
			}
		}

		///<summary>
		///	Color for MenuIcon Area.
		///</summary>
		public static Color MenuIconArea 
		{
			get 
			{
				return SystemColors.Control;
			}

		}

		///<summary>
		///	Color for Expanded MenuIcon Area.
		///</summary>
		public static Color MenuIconAreaExpanded 
		{
			get 
			{
				if (highColor)
					return menuIconAreaExpanded;
				else
					return SystemColors.Control;
			}
		}

		///<summary>
		///	Color for expanded Menu. (main,sub)
		///</summary>	
		public static Color MenuDroppedBackColor 
		{
			get 
			{
				if (highColor)
					return menuDroppedBackColor;
				else
					return SystemColors.Window;
			}
		}

		///<summary>
		///	Color for floater border.
		///</summary>
		public static Color FloaterBorder 
		{
			get 
			{
				if (highColor)
					return floaterBorder;
				else
					return SystemColors.ControlDark;
			}
		}

		///<summary>
		///	Color for floater caption (ToolBox UIElement header).
		///</summary>
		public static Color FloaterCaption 
		{
			get 
			{
                return SystemColors.ControlDark;
			}
		}

		///<summary>
		///	Color for Disabled item shadow.
		///</summary>
		public static Color DisabledToolShadow 
		{
			get 
			{	
				if (highColor)
					return disabledToolShadow;
				else
					return SystemColors.ControlDark;
			} 
		}

		///<summary>
		///	Color for Tool Separator.
		///</summary>
		public static Color ToolSeparator 
		{
			get 
			{	if (highColor)
					return toolSeparator;
				else
					return SystemColors.ControlDark; 
			}
		}

		///<summary>
		///	Color for Background in highlighted state.
		///</summary>
		public static Color HighlightStateToolPressed 
		{
			get 
			{
				if (highColor)
					return highlightstateToolPressed;
				else
					return SystemColors.Window;
			}
		}

		///<summary>
		///	Raised Shadow.
		///</summary>
		public static Color RaisedPictureShadow 
		{
			get 
			{
				if (highColor)
					return raisedPictureShadow;
				else
					return SystemColors.Highlight;
			}
		}
		#endregion

		#region privated

		private static void InitUserPreferenceChanged() 
		{
			// SystemEvents.UserPreferenceChanged is a static event, so this static handler stays
			// subscribed for the life of the process.
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(UserPreferenceChanged);
		}
		
		private static float ToRGBHelper(float rm1, float rm2, float rh) 
		{
			// Wraps the hue back toward 0..360 with a single add or subtract. Callers pass hue
			// plus or minus 120 with hue in 0..360 from Color.GetHue, so one step is enough.
			if (rh > 360.0f) 
				rh -= 360.0f;
			else if (rh < 0.0f) 
				rh += 360.0f;

			// Piecewise ramp: the value rises from rm1 to rm2 over 0..60, holds at rm2 up to 180,
			// falls back to rm1 over 180..240 through the 240 - rh term, and stays at rm1 from 240
			// on.
			if (rh < 60.0f) 
				rm1 = rm1 + (rm2 - rm1) * rh / 60.0f;
			else if (rh < 180.0f) 
				rm1 = rm2;
			else if (rh < 240.0f) 
				rm1 = rm1 + (rm2 - rm1) * (240.0f - rh) / 60.0f;

			// Scales the 0..1 result to the 0..255 byte range; the caller truncates it with an int
			// cast.
			return rm1 * 255.0f;
		}
        
		/// <summary>
		/// Expects hue in degrees (0..360) and luminance and saturation in 0..1, the ranges
		/// returned by Color.GetHue, GetBrightness and GetSaturation. Example: hue 0, luminance
		/// 0.5, saturation 1 gives rm2 = 1 and rm1 = 0. Red uses 120 (plateau, 255), green uses 0
		/// (ramp start, 0), and blue uses -120 wrapped to 240 (rm1, 0), so the result is pure red
		/// (255,0,0).
		/// </summary>
		public static Color ColorFromHLS(float hue, float luminance, float saturation)  
		{
			int r, g, b;
        
			// Zero saturation skips the hue math, and all three channels equal the luminance
			// scaled to 255.
			if (saturation == 0) 
			{
				// achromatic color (gray scale)
				//
				int lum = (int) (luminance * 255.0);
            
				r = lum;
				g = lum;
				b = lum;
			} 
			else 
			{
				float rm1, rm2;

				// rm2 is the upper channel bound and rm1 the lower, set so that their average
				// equals the luminance.
				if (luminance <= 0.5f) 
				{
					rm2 = luminance + luminance * saturation; 
				} 
				else 
				{
					rm2 = luminance + saturation - luminance * saturation;
				}

				rm1 = 2.0f * luminance - rm2;

				r = (int) ToRGBHelper(rm1, rm2, hue + 120.0f);
				g = (int) ToRGBHelper(rm1, rm2, hue);
				b = (int) ToRGBHelper(rm1, rm2, hue - 120.0f);
			}

			// Clamping keeps results valid when callers push luminance outside 0..1. ResetColors
			// adds 10/255 to Control's brightness, so for a white Control (brightness 1,
			// saturation 0) the gray path gives (int)(1.039 * 255) = 265, which is clamped to 255.
			// Negative values are clamped to 0 in the same way.
			r = Math.Max(0, Math.Min(255, r));
			g = Math.Max(0, Math.Min(255, g));
			b = Math.Max(0, Math.Min(255, b));

			return Color.FromArgb(r, g, b);
		}

		private static void ResetColors() 
		{
			// Re-measured on every reset, not only at type initialization.
			highColor = DisplaySupportsHighColor();
			
			// toolBar is Control lightened by 10/255 in HLS brightness. disabledToolShadow and
			// toolSeparator below are Menu darkened by 55/255 and 30/255.
			toolBar = ColorFromHLS(SystemColors.Control.GetHue(), 
				SystemColors.Control.GetBrightness() + 10.0f / 255.0f, 
				SystemColors.Control.GetSaturation());

			menuDroppedBorder = ColorFromHLS(SystemColors.Menu.GetHue(), 
				SystemColors.Menu.GetBrightness() - 55.0f / 255.0f, 
				SystemColors.Menu.GetSaturation());

			disabledToolShadow = ColorFromHLS(SystemColors.Menu.GetHue(), 
				SystemColors.Menu.GetBrightness() - 55.0f / 255.0f, 
				SystemColors.Menu.GetSaturation());

			toolSeparator = ColorFromHLS(SystemColors.Menu.GetHue(), 
				SystemColors.Menu.GetBrightness() - 30.0f / 255.0f, 
				SystemColors.Menu.GetSaturation());

			// MenuDroppedBorder
			//
			int r, g, b;

			// The blends below scale each channel of a system color, truncate each product to int,
			// then add the parts. Where the weights sum to 1, the result cannot exceed 255.
			r = (int) (SystemColors.ControlText.R * 0.20);
			g = (int) (SystemColors.ControlText.G * 0.20);
			b = (int) (SystemColors.ControlText.B * 0.20);

			int r1, g1, b1;

			r1 = (int) (SystemColors.ControlDark.R * 0.50);
			g1 = (int) (SystemColors.ControlDark.G * 0.50);
			b1 = (int) (SystemColors.ControlDark.B * 0.50);

			// The result is 58 plus 20% of ControlText plus 50% of ControlDark, at most 58 + 51 +
			// 127 = 236. Example: a black ControlText and a ControlDark channel of 160 give 58 + 0
			// + 80 = 138.
			menuDroppedBorder = Color.FromArgb(58 + r + r1, 
				58 + g + g1, 
				58 + b + b1);

			// FloaterBorder
			//
			r1 = (int) (SystemColors.ControlDark.R * 0.85); 	
			g1 = (int) (SystemColors.ControlDark.G * 0.85);
			b1 = (int) (SystemColors.ControlDark.B * 0.85);

			r = (int) (SystemColors.ControlText.R * 0.15);
			g = (int) (SystemColors.ControlText.G * 0.15);
			b = (int) (SystemColors.ControlText.B * 0.15);

			// The result is 85% of ControlDark plus 15% of ControlText.
			floaterBorder = Color.FromArgb(r1 + r, 
				g1 + g,
				b1 + b);

			// MenuDroppedBackColor
			//
			r = (int) (SystemColors.Control.R * 0.14);
			g = (int) (SystemColors.Control.G * 0.14);
			b = (int) (SystemColors.Control.B * 0.14);

			r1 = (int) (SystemColors.Window.R * 0.86);
			g1 = (int) (SystemColors.Window.G * 0.86);
			b1 = (int) (SystemColors.Window.B * 0.86);

			// The result is 14% of Control plus 86% of Window.
			menuDroppedBackColor = Color.FromArgb(r + r1, 
				g + g1, 
				b + b1);

			// HighlightMouseOver
			//
			r = (int) (SystemColors.Highlight.R * 0.30);
			g = (int) (SystemColors.Highlight.G * 0.30);
			b = (int) (SystemColors.Highlight.B * 0.30);

			r1 = (int) (SystemColors.Window.R * 0.70);
			g1 = (int) (SystemColors.Window.G * 0.70);
			b1 = (int) (SystemColors.Window.B * 0.70);

			// The result is 30% of Highlight plus 70% of Window; HighlightMouseDown below is an
			// even 50/50 of the same two colors.
			highlightMouseOver = Color.FromArgb(r + r1, 
				g + g1, 
				b + b1);

			// HighlightMouseDown
			//
			r = (int) (SystemColors.Highlight.R * 0.50);
			g = (int) (SystemColors.Highlight.G * 0.50);
			b = (int) (SystemColors.Highlight.B * 0.50);

			r1 = (int) (SystemColors.Window.R * 0.50);
			g1 = (int) (SystemColors.Window.G * 0.50);
			b1 = (int) (SystemColors.Window.B * 0.50);

			highlightMouseDown = Color.FromArgb(r + r1, 
				g + g1, 
				b + b1);
			
			// HighlightStateToolPressed
			//
			r = (int) (SystemColors.Highlight.R * 0.10);
			g = (int) (SystemColors.Highlight.G * 0.10);
			b = (int) (SystemColors.Highlight.B * 0.10);

			r1 = (int) (SystemColors.Control.R * 0.40);
			g1 = (int) (SystemColors.Control.G * 0.40);
			b1 = (int) (SystemColors.Control.B * 0.40);

			int r2, g2, b2;

			r2 = (int) (SystemColors.Window.R * 0.50); 	
			g2 = (int) (SystemColors.Window.G * 0.50);
			b2 = (int) (SystemColors.Window.B * 0.50);

			// Three-way mix of 10% Highlight, 40% Control and 50% Window.
			highlightstateToolPressed = Color.FromArgb(r + r1 + r2, 
				g + g1 + g2,
				b + b1 + b2);

			// MenuIconAreaExpanded
			//
			r1 = (int) (SystemColors.Control.R * 0.68); 	
			g1 = (int) (SystemColors.Control.G * 0.68);
			b1 = (int) (SystemColors.Control.B * 0.68);

			r = (int) (SystemColors.Window.R * 0.16);
			g = (int) (SystemColors.Window.G * 0.16);
			b = (int) (SystemColors.Window.B * 0.16);

			// The result is 68% of Control plus 16% of Window plus a fixed 39. With Control 240
			// and Window 255 that is 163 + 40 + 39 = 242, and the maximum is 173 + 40 + 39 = 252.
			menuIconAreaExpanded = Color.FromArgb(r + r1 + 39, 
				g + g1 + 39,
				b + b1 + 39);

			// RaisedPictureShadow
			//
			r1 = 135;
			g1 = 135;
			b1 = 135;

			r = (int) (SystemColors.Highlight.R * 0.20);
			g = (int) (SystemColors.Highlight.G * 0.20);
			b = (int) (SystemColors.Highlight.B * 0.20);

			// A fixed gray of 135 tinted by 20% of Highlight, at most 135 + 51 = 186.
			raisedPictureShadow = Color.FromArgb(r1 + r,
				g1 + g,
				b1 + b);


		}
        
		private static bool DisplaySupportsHighColor()
		{
			IntPtr deviceContext = IntPtr.Zero;
			
			try
			{
				// Asserts unmanaged-code permission for getting the HDC and making the native
				// device-caps call.
				new SecurityPermission(SecurityPermissionFlag.UnmanagedCode).Assert();
				
				// A Graphics for the zero window handle; its device context is the one that gets
				// queried.
				Graphics g = Graphics.FromHwnd(IntPtr.Zero);
				deviceContext = g.GetHdc();

				try
				{
					if (deviceContext != IntPtr.Zero)
					{
						// A BITSPIXEL result of 8 or below counts as low color, and anything
						// higher counts as high color.
						int numColors = NativeWindowMethods.GetDeviceCapsApi(deviceContext, BITSPIXEL);
						if (numColors <= 8)
							return false;
						else
							return true;
					}
				}
				finally
				{
					// Releases the HDC only if GetHdc returned one, and does so before disposing
					// the Graphics that issued it.
					if (deviceContext != IntPtr.Zero)
					{
						g.ReleaseHdc(deviceContext);
					}
					if (g != null)
					{
						g.Dispose();
					}
				}
			}
			catch (Exception)
			{
			}
			// Reached when the device context is zero or an exception was swallowed above, so a
			// display that cannot be measured counts as high color.
			return true;
		}

		#endregion
	}
}
