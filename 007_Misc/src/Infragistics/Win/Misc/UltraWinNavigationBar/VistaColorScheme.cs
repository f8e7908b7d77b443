/*
 * Derives the navigation bar's colors from one base color. The scheme lazily creates one nested
 * color set per part (location button, location list item, control and previous-locations
 * drop-down) from the current BaseColor on first access, then reuses it. Most instance properties
 * in those sets compute a color once through the inherited ColorFromBaseColor and cache it,
 * treating Color.Empty as not yet computed. The static helpers take the base color as an argument
 * and compute a fresh value on every call, either through AdjustHSL or by replacing the alpha
 * while keeping RGB.
 */
using System.Drawing;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	internal class VistaColorScheme : ColorSchemeBase
	{
		/// <summary>
		/// Backing fields for the lazily created per-part color sets; each stays null until its
		/// property is first read.
		/// </summary>
		private VistaColorScheme._LocationButton locationButton;
		private VistaColorScheme._LocationListItem locationListItem;
		private VistaColorScheme._Control control;
		private VistaColorScheme._PreviousLocations previousLocations;

		/// <summary>
		/// Hands the base color to ColorSchemeBase; the part sets later read it back through
		/// BaseColor.
		/// </summary>
		public VistaColorScheme(Color baseColor)
			: base(baseColor)
		{
		}

		/// <summary>
		/// Maps the colorization setting to a base color through ColorSchemeBase.GetBaseColor and
		/// chains to the Color constructor.
		/// </summary>
		public VistaColorScheme(VistaColorization colorScheme)
			: this(ColorSchemeBase.GetBaseColor(colorScheme))
		{
		}

		internal VistaColorScheme._LocationButton LocationButton
		{
			get
			{
				// Built from BaseColor as it is on the first read; every later read returns the
				// same instance.
				if (this.locationButton == null)
					this.locationButton = new VistaColorScheme._LocationButton(this.BaseColor);
				return this.locationButton;
			}
		}

		internal VistaColorScheme._LocationListItem LocationListItem
		{
			get
			{
				if (this.locationListItem == null)
					this.locationListItem = new VistaColorScheme._LocationListItem(this.BaseColor);
				return this.locationListItem;
			}
		}

		internal VistaColorScheme._Control Control
		{
			get
			{
				if (this.control == null)
					this.control = new VistaColorScheme._Control(this.BaseColor);
				return this.control;
			}
		}

		internal VistaColorScheme._PreviousLocations PreviousLocations
		{
			get
			{
				if (this.previousLocations == null)
					this.previousLocations = new VistaColorScheme._PreviousLocations(this.BaseColor);
				return this.previousLocations;
			}
		}

		// ------------------------------------------------------------

		#region Nested Class: _LocationsDropDownList

		internal class _LocationsDropDownList
		{
			// _LocationDropDownList
			public static Color LocationsListDropDownBackColor = Color.FromArgb(240, 240, 240);

			// ----

			#region 'static(public)' methods

			// GetBorderColor()
			public static Color GetBorderColor(Color baseColor)
			{
				// Stateless helpers: each call recomputes from the supplied base color and nothing
				// is cached.
				return ColorSchemeBase.AdjustHSL(baseColor, 1f, 1f, 0.414f);
			}

			// GetSeparatorColors()
			public static void GetSeparatorColors(Color baseColor, out Color lightColor, out Color darkColor)
			{
				// The light separator color ignores baseColor and is always white; only the dark
				// one is derived.
				lightColor = Color.White;

				darkColor = ColorSchemeBase.AdjustHSL(baseColor, 0.75f, 0f, 0.9383f);
			} 

			#endregion // 'static(public)' methods
		}

		#endregion // Nested Class: _LocationsDropDownList

		// ------------------------------------------------------------

		#region Nested Class: _LocationButton

		internal class _LocationButton : ColorSchemeBase
		{
			/// <summary>
			/// Each field starts as Color.Empty, which its property treats as the marker for not
			/// computed yet; the first read fills it and later reads return the cached value.
			/// </summary>
			private Color hotTrackBorderColorOuter = Color.Empty;
			private Color hotTrackBorderColorInner = Color.Empty;
			private Color hotTrackBackGradientLight = Color.Empty;
			private Color hotTrackBackGradientDark = Color.Empty;
			private Color pressedBorderColorOuter = Color.Empty;
			private Color pressedBorderColorMiddle = Color.Empty;
			private Color pressedBorderColorInner = Color.Empty;
			private Color pressedBackGradientLight = Color.Empty;
			private Color pressedBackGradientDark = Color.Empty;

			internal _LocationButton(Color baseColor)
				: base(baseColor)
			{
			}

			// HotTrackBorderColorOuter
			public Color HotTrackBorderColorOuter
			{
				get
				{
					if (hotTrackBorderColorOuter.IsEmpty)
						hotTrackBorderColorOuter = ColorFromBaseColor(0.9785f, 1.2967f, 1.098f);
					return hotTrackBorderColorOuter;
				}
			}

			// HotTrackBorderColorInner
			#region

			public static Color GetHotTrackBorderColorInner(Color baseColor)
			{
				// Color.FromArgb(alpha, color) keeps the base RGB and replaces its alpha with 240,
				// ignoring the base color's own alpha.
				return Color.FromArgb(240, baseColor);				
			}

			public static Color GetMonochromeHotTrackBorderColor(Color baseColor)
			{
				// The monochrome hot-track border goes through AdjustHSL on each call rather than
				// being cached.
				return ColorSchemeBase.AdjustHSL(baseColor, 0.8759f, 0f, 1.1964f);	
			}

			#endregion

			// HotTrackBackGradientLight
			public Color HotTrackBackGradientLight
			{
				get
				{
					if (hotTrackBackGradientLight.IsEmpty)
						hotTrackBackGradientLight = ColorFromBaseColor(0.9571f, 2.4835f, 2.0392f);
					return hotTrackBackGradientLight;
				}
			}

			// HotTrackBackGradientDark
			public Color HotTrackBackGradientDark
			{
				get
				{
					if (hotTrackBackGradientDark.IsEmpty)
						hotTrackBackGradientDark = ColorFromBaseColor(0.9571f, 2.0549f, 1.8921f);
					return hotTrackBackGradientDark;
				}
			}

			// HotTrackBackgroundColor
			public static Color GetMonochromeHotTrackBackgroundColor(Color baseColor)
			{
				return ColorSchemeBase.AdjustHSL(baseColor, 1.194f, 0f, 0.9951f);
			}

			// PressedBorderColorOuter
			public Color PressedBorderColorOuter
			{
				get
				{
					if (pressedBorderColorOuter.IsEmpty)
						pressedBorderColorOuter = ColorFromBaseColor(0.9785f, 1.3736f, 0.8431f);
					return pressedBorderColorOuter;
				}
			}

			// PressedBorderColorMiddle 
			// PressedBorderColorInner
			#region

			public static Color GetPressedBorderColorMiddle(Color baseColor)
			{
				// The pressed middle and inner borders are the base RGB at alpha 192 and 64, so
				// the middle line is far more opaque than the inner one.
				return Color.FromArgb(192, baseColor);
			}

			public static Color GetPressedBorderColorInner(Color baseColor)
			{
				return Color.FromArgb(64, baseColor);
			}

			#endregion

			// PressedBackGradientLight
			public Color PressedBackGradientLight
			{
				get
				{
					if (pressedBackGradientLight.IsEmpty)
						pressedBackGradientLight = ColorFromBaseColor(0.9571f, 1.945f, 1.8921f);
					return pressedBackGradientLight;
				}
			}

			// PressedBackGradientDark
			public Color PressedBackGradientDark
			{
				get
				{
					if (pressedBackGradientDark.IsEmpty)
						pressedBackGradientDark = ColorFromBaseColor(0.9571f, 1.8351f, 1.745f);
					return pressedBackGradientDark;
				}
			}
		}

		#endregion // Nested Class: _LocationButton

		// ------------------------------------------------------------

		#region Nested Class: _LocationListItem

		internal class _LocationListItem : ColorSchemeBase
		{
			/// <summary>
			/// Cached the same way as in the location button: Color.Empty means not yet computed.
			/// </summary>
			private Color hotTrackBorderColorOuter = Color.Empty;
			private Color hotTrackBackGradientLight = Color.Empty;
			private Color hotTrackBackGradientDark = Color.Empty;

			internal _LocationListItem(Color baseColor)
				: base(baseColor)
			{
			}

			// HotTrackBorderColorOuter
			public Color HotTrackBorderColorOuter
			{
				get
				{
					if (hotTrackBorderColorOuter.IsEmpty)
						hotTrackBorderColorOuter = ColorFromBaseColor(0.9428f, 2.5824f, 1.3725f);
					return hotTrackBorderColorOuter;
				}
			}

			// HotTrackBorderColorInner
			public static Color GetHotTrackBorderColorInner(Color baseColor)
			{
				// Unlike the cached properties, this static helper recomputes from the passed base
				// color on every call.
				return ColorSchemeBase.AdjustHSL(baseColor, 1f, 1f, 1.1927f);
			}

			// HotTrackBackGradientLight
			public Color HotTrackBackGradientLight
			{
				get
				{
					// The light gradient color is the dark one at 30 percent of its alpha,
					// truncated, so a dark alpha of 255 gives 76. Reading it first also computes
					// and caches the dark color.
					if (hotTrackBackGradientLight.IsEmpty)
						hotTrackBackGradientLight = NavigationBarUtilities.Draw.AdjustOpacity(
							HotTrackBackGradientDark, 0.3f);
						
					return hotTrackBackGradientLight;
				}
			}

			// HotTrackBackGradientDark
			public Color HotTrackBackGradientDark
			{
				get
				{
					if (hotTrackBackGradientDark.IsEmpty)
						hotTrackBackGradientDark = ColorFromBaseColor(0.95f, 2.0219f, 2.1176f);
					return hotTrackBackGradientDark;
				}
			}
		}

		#endregion // Nested Class: _LocationListItem

		// ------------------------------------------------------------

		#region Nested Class: _Control

		internal class _Control : ColorSchemeBase
		{
			/// <summary>
			/// Same values as Draw.OPACITY_144 and Draw.OPACITY_40; the static getters below apply
			/// them to the base RGB.
			/// </summary>
			internal const int MIDDLE_BORDER_OPACITY_LIGHT = 40;
			internal const int MIDDLE_BORDER_OPACITY_DARK = 144;

			private Color backColor = Color.Empty;
			private Color hotTrackBackColor = Color.Empty;

			internal _Control(Color baseColor)
				: base(baseColor)
			{
			}

			// BackColor
			public Color BackColor
			{
				get
				{
					// Both back colors ignore the base color: translucent white at alpha 196
					// normally and 225 when hot-tracked.
					if (backColor.IsEmpty)
						backColor = Color.FromArgb(196, Color.White);
						
					return backColor;
				}
			}

			// HotTrackBackColor
			public Color HotTrackBackColor
			{
				get
				{
					if (hotTrackBackColor.IsEmpty)
						hotTrackBackColor = Color.FromArgb(225, Color.White);				
					
					return hotTrackBackColor;
				}
			}

			// MiddleBorderColorDark
			public static Color GetMiddleBorderColorDark(Color baseColor)
			{
				// Computed on every call; the base color's own alpha is replaced and its RGB kept.
				return Color.FromArgb(MIDDLE_BORDER_OPACITY_DARK, baseColor);
			}

			// MiddleBorderColorLight
			public static Color GetMiddleBorderColorLight(Color baseColor)
			{
				return Color.FromArgb(MIDDLE_BORDER_OPACITY_LIGHT, baseColor);
			}
		}

		#endregion // Nested Class: _Control

		// ------------------------------------------------------------

		#region Nested Class: _PreviousLocations

		internal class _PreviousLocations : ColorSchemeBase
		{
			/// <summary>
			/// Lazily filled caches for the drop-down button colors; Color.Empty marks a value not
			/// yet computed.
			/// </summary>
			private Color dropDownButtonForeColor = Color.Empty;
			private Color dropDownButtonHotTrackBackColorLight = Color.Empty;
			private Color dropDownButtonHotTrackBackColorDark = Color.Empty;
			private Color dropDownButtonPressedBackColorLight = Color.Empty;
			private Color dropDownButtonPressedBackColorDark = Color.Empty;
			private Color dropDownButtonBorderColorOuterPressed = Color.Empty;
			private Color dropDownButtonBorderColorOuterHotTracked = Color.Empty;

			internal _PreviousLocations(Color baseColor)
				: base(baseColor)
			{
			}

			// DropDownButtonForeColor
			public Color DropDownButtonForeColor
			{
				get
				{
					// The only color in this scheme whose first scalar is above 1.
					if (dropDownButtonForeColor.IsEmpty)
						dropDownButtonForeColor = ColorFromBaseColor(1.1428f, 2.6373f, 0.4215f);
					return dropDownButtonForeColor;
				}
			}

			// DropDownButtonHotTrackBackColorLight
			public Color DropDownButtonHotTrackBackColorLight
			{
				get
				{
					// The hot-track light and dark colors differ only in the last two scalars.
					if (dropDownButtonHotTrackBackColorLight.IsEmpty)
						dropDownButtonHotTrackBackColorLight = ColorFromBaseColor(0.9571f, 2.2197f, 1.8823f);
					return dropDownButtonHotTrackBackColorLight;
				}
			}

			// DropDownButtonHotTrackBackColorDark
			public Color DropDownButtonHotTrackBackColorDark
			{
				get
				{
					if (dropDownButtonHotTrackBackColorDark.IsEmpty)
						dropDownButtonHotTrackBackColorDark = ColorFromBaseColor(0.9571f, 2.2307f, 1.7647f);
					return dropDownButtonHotTrackBackColorDark;
				}
			}

			// DropDownButtonPressedBackColorLight
			public Color DropDownButtonPressedBackColorLight
			{
				get
				{
					if (dropDownButtonPressedBackColorLight.IsEmpty)
						dropDownButtonPressedBackColorLight = ColorFromBaseColor(0.9571f, 1.967f, 1.8039f);
					return dropDownButtonPressedBackColorLight;
				}
			}

			// DropDownButtonPressedBackColorDark
			public Color DropDownButtonPressedBackColorDark
			{
				get
				{
					// Uses the same scalars as the light pressed color, so the two pressed colors
					// are equal.
					if (dropDownButtonPressedBackColorDark.IsEmpty)
						dropDownButtonPressedBackColorDark = ColorFromBaseColor(0.9571f, 1.967f, 1.8039f);
					return dropDownButtonPressedBackColorDark;
				}
			}

			// DropDownButtonBorderColorOuterPressed
			public Color DropDownButtonBorderColorOuterPressed
			{
				get
				{
					// The pressed and hot-tracked outer borders share the first scalar and differ
					// in the other two.
					if (dropDownButtonBorderColorOuterPressed.IsEmpty)
						dropDownButtonBorderColorOuterPressed = ColorFromBaseColor(0.9785f, 1.3736f, 0.5588f);
					return dropDownButtonBorderColorOuterPressed;
				}
			}

			// DropDownButtonBorderColorOuterHotTracked
			public Color DropDownButtonBorderColorOuterHotTracked
			{
				get
				{
					if (dropDownButtonBorderColorOuterHotTracked.IsEmpty)
						dropDownButtonBorderColorOuterHotTracked = ColorFromBaseColor(0.9785f, 1.912f, 0.745f);
					return dropDownButtonBorderColorOuterHotTracked;
				}
			}
		}

		#endregion // Nested Class: _PreviousLocations
	}
}
