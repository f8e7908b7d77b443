using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Enumeration used to specify a combination of appearance properties
	/// </summary>
	[System.Flags][ComVisible(false)]
	public enum AppearancePropFlags : long
	{
		/// <summary>No property.</summary>
		None               = 0x00,
		/// <summary>No property (same as None).</summary>
		Empty              = None,
		/// <summary>No property (same as None).</summary>
		Default            = None,
		/// <summary>
		/// BackColor
		/// </summary>
		BackColor          = 0x01,
		/// <summary>
		/// ForeColor
		/// </summary>
		ForeColor          = 0x02,
		/// <summary>
		/// BorderColor
		/// </summary>
		BorderColor        = 0x04,
		/// <summary>
		/// FontName
		/// </summary>
		FontName           = 0x08,
		/// <summary>
		/// TextHAlign
		/// </summary>
		TextHAlign         = 0x10,
		/// <summary>
		/// TextVAlign
		/// </summary>
		TextVAlign         = 0x20,
		/// <summary>
		/// ImageHAlign
		/// </summary>
		ImageHAlign        = 0x40,
		/// <summary>
		/// ImageVAlign
		/// </summary>
		ImageVAlign        = 0x80,
		/// <summary>
		/// Image
		/// </summary>
		Image              = 0x100,
		/// <summary>
		/// ImageBackgroundOrigin
		/// </summary>
		ImageBackgroundOrigin = 0x400,
		/// <summary>
		/// ImageBackgroundStyle
		/// </summary>
		ImageBackgroundStyle = 0x800,
		/// <summary>
		/// ImageBackground
		/// </summary>
		ImageBackground    = 0x1000,
		/// <summary>
		/// ImageBackgroundAlpha
		/// </summary>
		ImageBackgroundAlpha = 0x2000,
		/// <summary>
		/// ImageAlpha
		/// </summary>
		ImageAlpha         = 0x4000,
		/// <summary>
		/// AlphaLevel
		/// </summary>
		AlphaLevel         = 0x8000,
		/// <summary>
		/// BackColorAlpha
		/// </summary>
		BackColorAlpha     = 0x10000,
		/// <summary>
		/// ForegroundAlpha
		/// </summary>
		ForegroundAlpha    = 0x20000,
		/// <summary>
		/// BorderAlpha
		/// </summary>
		BorderAlpha        = 0x40000,
		/// <summary>
		/// ForeColorDisabled
		/// </summary>
		ForeColorDisabled  = 0x80000,
		/// <summary>
		/// BackColorDisabled
		/// </summary>
		BackColorDisabled  = 0x100000,
		/// <summary>
		/// FontBold
		/// </summary>
		FontBold             = 0x200000,
		/// <summary>
		/// FontItalic
		/// </summary>
		FontItalic           = 0x400000,
		/// <summary>
		/// FontUnderline
		/// </summary>
		FontUnderline        = 0x800000,
		/// <summary>
		/// FontStrikeout
		/// </summary>
		FontStrikeout        = 0x1000000,
		/// <summary>
		/// FontSize
		/// </summary>
		FontSize             = 0x2000000,
		/// <summary>
		/// Entire group of Font properties.
		/// </summary>
		FontData           = FontName | FontSize | FontBold | FontItalic | FontUnderline | FontStrikeout,
		/// <summary>
		/// BackColor2
		/// </summary>
		BackColor2                   = 0x4000000,
		/// <summary>
		/// BackColorDisabled2
		/// </summary>
		BackColorDisabled2           = 0x8000000,
		/// <summary>
		/// BackGradientStyle
		/// </summary>
		BackGradientStyle            = 0x10000000,
		/// <summary>
		/// TextTrimming
		/// </summary>
		TextTrimming                 = 0x20000000,
		/// <summary>
		/// BorderColor3DBase
		/// </summary>
		BorderColor3DBase            = 0x40000000,
		/// <summary>
		/// ThemedElementAlpha
		/// </summary>
		ThemedElementAlpha           = 0x80000000, 
		/// <summary>
		/// BackHatchStyle
		/// </summary>
		BackHatchStyle               = 0x100000000,
		/// <summary>
		/// BackGradientAlignment
		/// </summary>
		BackGradientAlignment        = 0x200000000,
		/// <summary>
		/// ImageBackgroundStretchMargins
		/// </summary>
		ImageBackgroundStretchMargins = 0x400000000,
		/// <summary>
		/// ImageBackgroundDisabled
		/// </summary>
		ImageBackgroundDisabled      = 0x800000000,
		/// <summary>
		/// BorderColor2
		/// </summary>
		BorderColor2                 = 0x1000000000,
		/// <summary>
		/// The inner border color; the appearances of this build hold none, so it is never resolved.
		/// </summary>
		BorderColorInner             = 0x1000000000000000,
		/// <summary>
		/// The second inner border color; never resolved, as BorderColorInner, whose bit it shares.
		/// </summary>
		BorderColorInner2            = BorderColorInner,
		/// <summary>
		/// The alpha level of the border (BorderAlpha).
		/// </summary>
		BorderAlphaLevel             = BorderAlpha,
		/// <summary>
		/// The alpha level of the second border color: one BorderAlpha serves all border colors.
		/// </summary>
		BorderAlphaLevel2            = BorderAlpha,
		/// <summary>
		/// The font (FontData).
		/// </summary>
		Font                         = FontData,
		/// <summary>
		/// The horizontal and vertical alignment of the image.
		/// </summary>
		ImageAlign                   = ImageHAlign | ImageVAlign,
		/// <summary>
		/// Asks that no appearance of an animation in progress be resolved; this build animates none.
		/// </summary>
		DoNotResolveAnimations       = unchecked((long)0x8000000000000000),
		/// <summary>
		/// The group of properties that describe the image
		/// </summary>
		AllImageProps = Image | ImageHAlign | ImageVAlign | ImageAlpha | ThemedElementAlpha,
		/// <summary>
		/// The group of properties that describe the image background
		/// </summary>
		AllImageBackgroundProps = ImageBackground | ImageBackgroundOrigin 
			| ImageBackgroundStyle | ImageBackgroundStretchMargins | ImageBackgroundDisabled | ImageBackgroundAlpha,
		/// <summary>
		/// The group of properties that describe the render
		/// </summary>
		AllRender = 0x1FFFFFFFFF,
		/// <summary>
		/// Cursor
		/// </summary>
		Cursor                       = 0x2000000000,
		/// <summary>
		/// The group of properties that describe the render and Cursor properties.
		/// </summary>
		AllRenderAndCursor = AllRender | Cursor,
		/// <summary>The height of the font without padding (100% of the font height); requested by the display chars of masks.</summary>
		FontNoPadding100PctHeight    = 0x4000000000,
		/// <summary>95% of the font height without padding.</summary>
		FontNoPadding95PctHeight     = 0x8000000000,
		/// <summary>90% of the font height without padding.</summary>
		FontNoPadding90PctHeight     = 0x10000000000,
		/// <summary>85% of the font height without padding.</summary>
		FontNoPadding85PctHeight     = 0x20000000000,
		/// <summary>80% of the font height without padding.</summary>
		FontNoPadding80PctHeight     = 0x40000000000,
		/// <summary>75% of the font height without padding.</summary>
		FontNoPadding75PctHeight     = 0x80000000000,
		/// <summary>70% of the font height without padding.</summary>
		FontNoPadding70PctHeight     = 0x100000000000,
		/// <summary>67% of the font height without padding.</summary>
		FontNoPadding67PctHeight     = 0x200000000000,
		/// <summary>65% of the font height without padding.</summary>
		FontNoPadding65PctHeight     = 0x400000000000,
		/// <summary>60% of the font height without padding.</summary>
		FontNoPadding60PctHeight     = 0x800000000000,
		/// <summary>55% of the font height without padding.</summary>
		FontNoPadding55PctHeight     = 0x1000000000000,
		/// <summary>50% of the font height without padding.</summary>
		FontNoPadding50PctHeight     = 0x2000000000000,
		/// <summary>45% of the font height without padding.</summary>
		FontNoPadding45PctHeight     = 0x4000000000000,
		/// <summary>40% of the font height without padding.</summary>
		FontNoPadding40PctHeight     = 0x8000000000000,
		/// <summary>35% of the font height without padding.</summary>
		FontNoPadding35PctHeight     = 0x10000000000000,
		DrawFontStyle = 0x20000000000000,
		DrawFontQuality = 0x40000000000000,
		FontHeight = 0x80000000000000,
		/// <summary>Resolve even properties that are already resolved.</summary>
		ForceResolve = 0x100000000000000,
		/// <summary>Apply even properties that are already resolved (same as ForceResolve).</summary>
		ForceApply = ForceResolve,
		/// <summary>The character set of the font (requested with the font data; resolved with the font it merges).</summary>
		FontCharSet = 0x200000000000000,
		/// <summary>The vertical alignment of the font's text (superscript, subscript), resolved with the font it merges; shares the bit of FontCharSet.</summary>
		FontVerticalAlign = FontCharSet,
		/// <summary>The style of the border (requested with the border colors; an element that draws no border leaves it out).</summary>
		BorderStyle = 0x800000000000000,
		/// <summary>The back color of the border (requested with the border colors; an element that draws no border leaves it out); shares the bit of BorderStyle.</summary>
		BackColorBorder = BorderStyle,
		/// <summary>Same as ForceResolve: the force bit a tool keeps out of its own phases and hands to its owner's.</summary>
		Force = ForceResolve,
		/// <summary>Same as ForceResolve: forces the displayed appearance to be resolved.</summary>
		ForceDisplayAppearance = ForceResolve,
		/// <summary>The brush properties: back colors, gradient style and border colors.</summary>
		AllColors2 = BackColor | BackColor2 | BackGradientStyle | BorderColor | BorderColor2,
		/// <summary>Every property an embeddable element draws with.</summary>
		EmbeddableElementAppearance = AllRender,
		/// <summary>The properties of the disabled state.</summary>
		StateDisabled = ForeColorDisabled | BackColorDisabled | BackColorDisabled2 | ImageBackgroundDisabled,
		/// <summary>The alpha of the back gradient: the back color alpha, which applies to both back colors.</summary>
		BackGradientAlpha = BackColorAlpha,
		/// <summary>The alpha of the disabled back color: the back color alpha, which applies to every back color.</summary>
		BackColorDisabledAlpha = BackColorAlpha,
		/// <summary>The orientation of the text (set by the application style roles; AppearanceData holds none).</summary>
		TextOrientation = 0x400000000000000,
		/// <summary>The formatting applied to the text (AppearanceData holds none); shares the bit of TextOrientation.</summary>
		FormattingApplied = TextOrientation,
		/// <summary>The size the image is drawn at (AppearanceData holds none).</summary>
		ImageSize = 0x2000000000000000,
		/// <summary>The color scaling of the image (AppearanceData holds none).</summary>
		ImageScaleColors = 0x4000000000000000,
		/// <summary>Parts of the color scaling of the image, see ImageScaleColors.</summary>
		ImageScaleDownColors = ImageScaleColors, ImageScaleHue = ImageScaleColors, ImageScaleSaturation = ImageScaleColors, ImageScaleTint = ImageScaleColors, ImageScaleValue = ImageScaleColors, ImageScaleDownHue = ImageScaleColors, ImageScaleDownSaturation = ImageScaleColors, ImageScaleDownTint = ImageScaleColors, ImageScaleDownValue = ImageScaleColors,
		/// <summary>The color scaling of the background image (AppearanceData holds none); shares the bit of ImageScaleColors.</summary>
		ImageBackgroundScaleColors = ImageScaleColors,
		/// <summary>Parts of the color scaling of the background image, see ImageBackgroundScaleColors.</summary>
		ImageBackgroundScaleDownColors = ImageBackgroundScaleColors, ImageBackgroundScaleHue = ImageBackgroundScaleColors, ImageBackgroundScaleSaturation = ImageBackgroundScaleColors, ImageBackgroundScaleTint = ImageBackgroundScaleColors, ImageBackgroundScaleValue = ImageBackgroundScaleColors, ImageBackgroundScaleDownHue = ImageBackgroundScaleColors, ImageBackgroundScaleDownSaturation = ImageBackgroundScaleColors, ImageBackgroundScaleDownTint = ImageBackgroundScaleColors, ImageBackgroundScaleDownValue = ImageBackgroundScaleColors
	}

	/// <summary>
	/// The appearance properties that are logical rather than drawn.
	/// </summary>
	public static class LogicalAppearancePropFlagsEx
	{
		/// <summary>
		/// All the logical properties: those that are resolved without being drawn (the cursor).
		/// </summary>
		public const AppearancePropFlags AllLogicalProps = AppearancePropFlags.AllRenderAndCursor & ~AppearancePropFlags.AllRender;
	}

	/// <summary>
    /// Enumeration for the Appearance Property Ids.
	/// </summary>
	public enum AppearancePropIds
	{
		/// <summary>
		/// Property id for Appearance.BackColor property.
		/// </summary>
		BackColor          = 1,
		/// <summary>
		/// Property id for Appearance.ForeColor property.
		/// </summary>
		ForeColor          = 2,
		/// <summary>
		/// Property id for Appearance.BorderColor property.
		/// </summary>
		BorderColor        = 3,
		/// <summary>
		/// Property id for Appearance.FontData property.
		/// </summary>
		FontData           = 4,
		/// <summary>
		/// Property id for Appearance.TextHAlign property.
		/// </summary>
		TextHAlign         = 5,
		/// <summary>
		/// Property id for Appearance.TextVAlign property.
		/// </summary>
		TextVAlign         = 6,
		/// <summary>
		/// Property id for Appearance.ImageHAlign property.
		/// </summary>
		ImageHAlign        = 7,
		/// <summary>
		/// Property id for Appearance.ImageVAlign property.
		/// </summary>
		ImageVAlign        = 8,
		/// <summary>
		/// Property id for Appearance.Image property.
		/// </summary>
		Image              = 9,
		/// <summary>
		/// Property id for Appearance.ImageBackgroundOrigin property.
		/// </summary>
		ImageBackgroundOrigin = 11,
		/// <summary>
		/// Property id for Appearance.ImageBackgroundStyle property.
		/// </summary>
		ImageBackgroundStyle = 12,
		/// <summary>
		/// Property id for Appearance.ImageBackground property.
		/// </summary>
		ImageBackground    = 13,
		/// <summary>
		/// Property id for Appearance.ImageBackgroundAlpha property.
		/// </summary>
		ImageBackgroundAlpha = 14,
		/// <summary>
		/// Property id for Appearance.ImageAlpha property.
		/// </summary>
		ImageAlpha         = 15,
		/// <summary>
		/// Property id for Appearance.AlphaLevel property.
		/// </summary>
		AlphaLevel         = 16,
		/// <summary>
		/// Property id for Appearance.BackColorAlpha property.
		/// </summary>
		BackColorAlpha     = 17,
		/// <summary>
		/// Property id for Appearance.ForegroundAlpha property.
		/// </summary>
		ForegroundAlpha    = 18,
		/// <summary>
		/// Property id for Appearance.BorderAlpha property.
		/// </summary>
		BorderAlpha        = 19,
		/// <summary>
		/// Property id for Appearance.Cursor property.
		/// </summary>
		Cursor             = 20,
		/// <summary>
		/// Property id for Appearance.ForeColorDisabled property.
		/// </summary>
		ForeColorDisabled  = 21,
		/// <summary>
		/// Property id for Appearance.BackColorDisabled property.
		/// </summary>
		BackColorDisabled  = 22,
		/// <summary>
		/// Property id for Appearance.BackColor2 property.
		/// </summary>
		BackColor2               = 23,
		/// <summary>
		/// Property id for Appearance.BackColorDisabled2 property.
		/// </summary>
		BackColorDisabled2       = 24,
		/// <summary>
		/// Property id for Appearance.BackGradientStyle property.
		/// </summary>
		BackGradientStyle        = 25,
		/// <summary>
		/// Property id for Appearance.TextTrimming property.
		/// </summary>
		TextTrimming             = 26,
		/// <summary>
		/// Property id for Appearance.BorderColor3DBase property.
		/// </summary>
		BorderColor3DBase        = 27,
		/// <summary>
		/// Property id for Appearance.ThemedElementAlpha property.
		/// </summary>
		ThemedElementAlpha       = 28,
        
		/// <summary>
		/// Property id for Appearance.BackHatchStyle property.
		/// </summary>
		BackHatchStyle           = 29,

		/// <summary>
		/// Property id for Appearance.BackGradientAlignment property.
		/// </summary>
		BackGradientAlignment    = 30,

		/// <summary>
		/// Property id for Appearance.ImageBackgroundStretchMargins property.
		/// </summary>
		ImageBackgroundStretchMargins = 31,

		/// <summary>
		/// Property id for Appearance.ImageBackgroundDisabled property.
		/// </summary>
		ImageBackgroundDisabled = 32,

		/// <summary>
		/// Property id for Appearance.BorderColor2 property.
		/// </summary>
		BorderColor2              = 33,

		/// <summary>
		/// Property id for a change of the size of the Appearance.FontData property.
		/// </summary>
		FontData_FontSize         = 34,

        /// <summary>
        /// Property id for Appearance.AppearancesCollection property.
        /// </summary>
        AppearancesCollection    = 1000,

        /// <summary>
        /// Property id for Appearance.Appearance property.
        /// </summary>
        Appearance	= 1001,

        /// <summary>
        /// Property id for Appearance.StyleLibraryName property.
        /// </summary>
        StyleLibraryName	= 1002,

        /// <summary>
        /// Property id for Appearance.StyleResourceName property.
        /// </summary>
        StyleResourceName	= 1003,
		/// <summary>The font's size delta.</summary>
		FontSizeDelta = 1004,
		/// <summary>The font's orientation.</summary>
		FontOrientation = 1005,
		/// <summary>The border style.</summary>
		BorderStyle = 1006,
		/// <summary>The 3-D border effect.</summary>
		Border3DEffect = 1007,
		/// <summary>The font data changed (the appearance passes on a change of its FontData as FontData).</summary>
		FontDataChanged = FontData,
		/// <summary>The background image of the control the appearance is applied to (its size can change the layout).</summary>
		BackgroundImage = 1008
	}
}
