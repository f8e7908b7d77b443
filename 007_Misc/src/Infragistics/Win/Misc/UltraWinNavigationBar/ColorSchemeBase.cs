/*
 * Holds a base color for the navigation bar's color scheme and derives shades from it by scaling
 * its hue, saturation and brightness. GetBaseColor picks that base color from a VistaColorization
 * value, and derived classes call ColorFromBaseColor to build their colors from it.
 */
using System;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	internal class ColorSchemeBase
	{
		private bool isDefault;
		private Color baseColor = Color.Empty;
		public static readonly Color DefaultBaseColor = Color.FromArgb(67, 109, 149);

		internal ColorSchemeBase(Color baseColor)
		{
			this.baseColor = baseColor;
			// Color.Equals also compares name and known-color state, so only an unnamed color with
			// ARGB 67,109,149 counts as default.
			this.isDefault = object.Equals(baseColor, ColorSchemeBase.DefaultBaseColor);
		}

		public Color BaseColor
		{
			get
			{
				return this.baseColor;
			}
		}

		public bool IsDefault
		{
			get
			{
				return this.isDefault;
			}
		}

		/// <summary>
		/// Scales brightness only, leaving hue and saturation unchanged.
		/// </summary>
		protected Color ColorFromBaseColor(float luminosityFactor)
		{
			return ColorFromBaseColor(1f, 1f, luminosityFactor);
		}

		protected Color ColorFromBaseColor(float hueFactor, float saturationFactor, float luminosityFactor)
		{
			return ColorSchemeBase.AdjustHSL(this.BaseColor, hueFactor, saturationFactor, luminosityFactor);
		}

		protected static Color AdjustHSL(Color color, float hueFactor, float saturationFactor, 
			float luminosityFactor)
		{
			// GetHue returns degrees from 0 to 360, while saturation and brightness run from 0 to
			// 1. For the default base color, brightness is (149+67)/2/255 ≈ 0.424, so a luminosity
			// factor of 1.2 gives ≈ 0.508.
			float hue = color.GetHue();
			float saturation = color.GetSaturation();
			float luminosity = color.GetBrightness();

			hue *= hueFactor; 
			saturation *= saturationFactor; 
			luminosity *= luminosityFactor; 

			// The argument order here is hue, luminosity, saturation.
			return XPItemColor.ColorFromHLS(hue, luminosity, saturation);
		}

		internal static Color GetBaseColor(VistaColorization colorScheme)
		{
			Color baseColor = ColorSchemeBase.DefaultBaseColor;

			switch (colorScheme)
			{
				case VistaColorization.UseOsSetting:
					Color osBaseColor = Color.Empty;
					// If the OS colorization color cannot be read, the default base color is kept.
					bool isAvailable = NavigationBarUtilities.GetColorizationColor(out osBaseColor);
					if (isAvailable)
						baseColor = osBaseColor;
					break;

				case VistaColorization.Graphite:
					baseColor = Color.FromArgb(25, 32, 40);
					break;

				case VistaColorization.Blue:
					baseColor = Color.FromArgb(24, 80, 184);
					break;

				case VistaColorization.Teal:
					baseColor = Color.FromArgb(34, 115, 138);
					break;

				case VistaColorization.Red:
					baseColor = Color.FromArgb(153, 42, 52);
					break;

				case VistaColorization.Orange:
					baseColor = Color.FromArgb(190, 108, 38);
					break;

				case VistaColorization.Pink:
					baseColor = Color.FromArgb(120, 82, 145);
					break;

				case VistaColorization.Frost:
					baseColor = Color.FromArgb(205, 216, 220);
					break;

				case VistaColorization.Default:
				default:
					break;
			}

			return baseColor;
		}
	}
}
