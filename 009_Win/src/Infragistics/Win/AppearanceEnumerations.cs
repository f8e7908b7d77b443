using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	/// <summary>
	/// Enumerator to specify how antialiasing is done when an image is drawn.  Antialasing has to be enabled globally using UltraGridAlphaSettings.UseAntialiasing when it it set to anything other than Disabled.
	/// </summary>
	public enum AlphaBlendMode
	{
		/// <summary>
		/// Do not antialias items drawn.
		/// </summary>
		Disabled = 0,
		/// <summary>
		/// Use the EasyAlpha method of antialiasing.   Generally faster than the Optimized setting.
		/// </summary>
		Standard = 1,
		/// <summary>
		/// Use the AlphaBlend method of antialiasing.  Generally much slower than the Standard setting, but 
		/// allows for more antialiasing features.
		/// </summary>
        Optimized = 2,
		/// <summary>
		/// The default mode: items are drawn as with Disabled, without antialiasing.
		/// </summary>
		Default = Disabled
	}

	/// <summary>
	/// Enumeration for determining the amount of alpha to apply to an item being drawn.
	/// </summary>
	public enum Alpha
	{
		/// <summary>
		/// Uses value of parent alpha, if parent alpha is set to default then uses the main UltraGrid alpha value
		/// </summary>
		Default = 0,
		/// <summary>
		/// Uses the the recursive alpha value found by first looking at the AlphaLevel property then moving through 
		/// the parents of the UIElement to find a non-default alpha value.
		/// </summary>
		UseAlphaLevel = 1,
		/// <summary>
		/// Item is drawn as opaque.  Fastest drawing, but also the most illegible when using dark backgrounds.
		/// </summary>
		Opaque = 2,
		/// <summary>
		/// Item is drawn at maximum transparency.  Lightest, but most difficult to read.
		/// </summary>
		Transparent = 3
	}


	/// <summary>
	/// Enumeration for specifying the area on which a background gradient is based.
	/// </summary>
	/// <remarks>
	/// <p class="body">The default value is <b>Element</b>.</p>
	/// </remarks>
	public enum GradientAlignment 
	{
		/// <summary>
		/// Uses default value for this element type
		/// </summary>
		Default = 0,

		/// <summary>
		/// The gradient is based on the size of the element.
		/// </summary>
		Element = 1,

		/// <summary>
		/// The gradient is based on the size the form the elment is on.  An element will have 
		/// a find() method, which finds the non-scrolling element.  You go from the passed in element 
		/// up the parent chain until you get to an element which is not CLIPPED and not SCROLLS.  That 
		/// becomes the new origin point.
		/// </summary>
		Form = 2,

		/// <summary>
		/// Take the element and walk the parent chain up to the nearest element with a render mode 
		/// other than NONE.  * If the found parent has a non-null background - use it to determine the offset and size parameters.
		/// </summary>
		Container = 3,

		/// <summary>
		/// Uses exact same logic as CONTAINER but doesn't start the walk on the passed in element.  
		/// If an element doesn't have a parent (shouldn't ever be the case really), then use the element itself.
		/// </summary>
		Client = 4
	}

	/// <summary>
	/// Enumeration of background gradient styles.
	/// </summary>
	public enum GradientStyle
	{
		/// <summary>
		/// Uses default value for this element type
		/// </summary>
		Default = 0,
		/// <summary>
		/// No gradient
		/// </summary>
		None = 1,
		/// <summary>
		/// Vertical
		/// </summary>
		Vertical = 2,
		/// <summary>
		/// Horizontal
		/// </summary>
		Horizontal = 3,
		/// <summary>
		/// BackwardDiagonal
		/// </summary>
		BackwardDiagonal = 4,
		/// <summary>
		/// ForwardDiagonal
		/// </summary>
		ForwardDiagonal = 5,
		/// <summary>
		/// HorizontalBump
		/// </summary>
		HorizontalBump = 6,
		/// <summary>
		/// VerticalBump
		/// </summary>
		VerticalBump = 7,
		/// <summary>
		/// Circular
		/// </summary>
		Circular = 8,
		/// <summary>
		/// Rectangular
		/// </summary>
		Rectangular = 9,
		/// <summary>
		/// Elliptical
		/// </summary>
		Elliptical = 10,
		/// <summary>
		/// GlassTop20
		/// </summary>
		GlassTop20 = 11,
		/// <summary>
		/// GlassTop37
		/// </summary>
		GlassTop37 = 12,
		/// <summary>
		/// GlassTop50
		/// </summary>
		GlassTop50 = 13,
		/// <summary>
		/// GlassBottom20
		/// </summary>
		GlassBottom20 = 14,
		/// <summary>
		/// GlassBottom37
		/// </summary>
		GlassBottom37 = 15,
		/// <summary>
		/// GlassBottom50
		/// </summary>
		GlassBottom50 = 16,
		/// <summary>
		/// GlassLeft20
		/// </summary>
		GlassLeft20 = 17,
		/// <summary>
		/// GlassLeft37
		/// </summary>
		GlassLeft37 = 18,
		/// <summary>
		/// GlassLeft50
		/// </summary>
		GlassLeft50 = 19,
		/// <summary>
		/// GlassRight20
		/// </summary>
		GlassRight20 = 20,
		/// <summary>
		/// GlassRight37
		/// </summary>
		GlassRight37 = 21,
		/// <summary>
		/// GlassRight50
		/// </summary>
		GlassRight50 = 22,
		/// <summary>
		/// GlassTop20Bright
		/// </summary>
		GlassTop20Bright = 23,
		/// <summary>
		/// GlassTop37Bright
		/// </summary>
		GlassTop37Bright = 24,
		/// <summary>
		/// GlassTop50Bright
		/// </summary>
		GlassTop50Bright = 25,
		/// <summary>
		/// GlassBottom20Bright
		/// </summary>
		GlassBottom20Bright = 26,
		/// <summary>
		/// GlassBottom37Bright
		/// </summary>
		GlassBottom37Bright = 27,
		/// <summary>
		/// GlassBottom50Bright
		/// </summary>
		GlassBottom50Bright = 28,
		/// <summary>
		/// GlassLeft20Bright
		/// </summary>
		GlassLeft20Bright = 29,
		/// <summary>
		/// GlassLeft37Bright
		/// </summary>
		GlassLeft37Bright = 30,
		/// <summary>
		/// GlassLeft50Bright
		/// </summary>
		GlassLeft50Bright = 31,
		/// <summary>
		/// GlassRight20Bright
		/// </summary>
		GlassRight20Bright = 32,
		/// <summary>
		/// GlassRight37Bright
		/// </summary>
		GlassRight37Bright = 33,
		/// <summary>
		/// GlassRight50Bright
		/// </summary>
		GlassRight50Bright = 34,
		/// <summary>
		/// HorizontalWithGlassTop50
		/// </summary>
		HorizontalWithGlassTop50 = 35,
		/// <summary>
		/// VerticalWithGlassRight50
		/// </summary>
		VerticalWithGlassRight50 = 36,
		/// <summary>
		/// HorizontalWithGlassBottom50
		/// </summary>
		HorizontalWithGlassBottom50 = 37,
		/// <summary>
		/// VerticalWithGlassLeft50
		/// </summary>
		VerticalWithGlassLeft50 = 38,
		/// <summary>
		/// Glass over the icon area in the Office 2007 blue scheme: the glass of GlassTop50
		/// </summary>
		GlassIconAreaBlue = 39,
		/// <summary>
		/// Glass over the icon area in the Office 2007 silver scheme: the bright glass of GlassTop50Bright
		/// </summary>
		GlassIconAreaSilver = 40,
		/// <summary>
		/// Windows Vista vertical gradient: Vertical with the two-part Vista button glass over it
		/// </summary>
		VistaVertical = 41,
		/// <summary>
		/// Vertical with the GlassTop50 glass over it
		/// </summary>
		GlassVertical = 42,
		/// <summary>
		/// Vertical raised band: BackColor at the top and bottom edges, BackColor2 in the middle
		/// </summary>
		Vertical3D = 43,
		/// <summary>
		/// Light glass over the top half: the bright glass of GlassTop50Bright
		/// </summary>
		GlassLight50 = 44,
		/// <summary>
		/// The default gradient of calendar elements: Vertical
		/// </summary>
		CalendarDefault = 45,
		/// <summary>
		/// Horizontal, from BackColor to a dark shade of BackColor2
		/// </summary>
		DarkColor2 = 46
	}

	/// <summary>
	/// Enumeration for horizontal alignment.
	/// </summary>
	public enum HAlign
	{
		/// <summary>
		/// Uses default value for this element type
		/// </summary>
		Default = 0,
		/// <summary>
		/// Left aligned
		/// </summary>
		Left = 1,
		/// <summary>
		/// Centered
		/// </summary>
		Center = 2,
		/// <summary>
		/// Right aligned
		/// </summary>
		Right = 3
	}

    /// <summary>
    /// Enumeration of visual hatch styles
    /// </summary>
	public enum BackHatchStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		/// <summary>
		/// None
		/// </summary>
		None = 1,
		/// <summary>
		/// Horizontal
		/// </summary>
		Horizontal = 2,
		/// <summary>
		/// Vertical
		/// </summary>
		Vertical = 3,
		/// <summary>
		/// ForwardDiagonal
		/// </summary>
		ForwardDiagonal = 4,
		/// <summary>
		/// BackwardDiagonal
		/// </summary>
		BackwardDiagonal = 5,
		/// <summary>
		/// LargeGrid
		/// </summary>
		LargeGrid = 6,
		/// <summary>
		/// Cross
		/// </summary>
		Cross = 6,
		/// <summary>
		/// DiagonalCross
		/// </summary>
		DiagonalCross = 7,
		/// <summary>
		/// Percent05
		/// </summary>
		Percent05 = 8,
		/// <summary>
		/// Percent10
		/// </summary>
		Percent10 = 9,
		/// <summary>
		/// Percent20
		/// </summary>
		Percent20 = 10,
		/// <summary>
		/// Percent25
		/// </summary>
		Percent25 = 11,
		/// <summary>
		/// Percent30
		/// </summary>
		Percent30 = 12,
		/// <summary>
		/// Percent40
		/// </summary>
		Percent40 = 13,
		/// <summary>
		/// Percent50
		/// </summary>
		Percent50 = 14,
		/// <summary>
		/// Percent60
		/// </summary>
		Percent60 = 15,
		/// <summary>
		/// Percent70
		/// </summary>
		Percent70 = 16,
		/// <summary>
		/// Percent75
		/// </summary>
		Percent75 = 17,
		/// <summary>
		/// Percent80
		/// </summary>
		Percent80 = 18,
		/// <summary>
		/// Percent90
		/// </summary>
		Percent90 = 19,
		/// <summary>
		/// LightDownwardDiagonal
		/// </summary>
		LightDownwardDiagonal = 20,
		/// <summary>
		/// LightUpwardDiagonal
		/// </summary>
		LightUpwardDiagonal = 21,
		/// <summary>
		/// DarkDownwardDiagonal
		/// </summary>
		DarkDownwardDiagonal = 22,
		/// <summary>
		/// DarkUpwardDiagonal
		/// </summary>
		DarkUpwardDiagonal = 23,
		/// <summary>
		/// WideDownwardDiagonal
		/// </summary>
		WideDownwardDiagonal = 24,
		/// <summary>
		/// WideUpwardDiagonal
		/// </summary>
		WideUpwardDiagonal = 25,
		/// <summary>
		/// LightVertical
		/// </summary>
		LightVertical = 26,
		/// <summary>
		/// LightHorizontal
		/// </summary>
		LightHorizontal = 27,
		/// <summary>
		/// NarrowVertical
		/// </summary>
		NarrowVertical = 28,
		/// <summary>
		/// NarrowHorizontal
		/// </summary>
		NarrowHorizontal = 29,
		/// <summary>
		/// DarkVertical
		/// </summary>
		DarkVertical = 30,
		/// <summary>
		/// DarkHorizontal
		/// </summary>
		DarkHorizontal = 31,
		/// <summary>
		/// DashedDownwardDiagonal
		/// </summary>
		DashedDownwardDiagonal = 32,
		/// <summary>
		/// DashedUpwardDiagonal
		/// </summary>
		DashedUpwardDiagonal = 33,
		/// <summary>
		/// DashedHorizontal
		/// </summary>
		DashedHorizontal = 34,
		/// <summary>
		/// DashedVertical
		/// </summary>
		DashedVertical = 35,
		/// <summary>
		/// SmallConfetti
		/// </summary>
		SmallConfetti = 36,
		/// <summary>
		/// LargeConfetti
		/// </summary>
		LargeConfetti = 37,
		/// <summary>
		/// ZigZag
		/// </summary>
		ZigZag = 38,
		/// <summary>
		/// Wave
		/// </summary>
		Wave = 39,
		/// <summary>
		/// DiagonalBrick
		/// </summary>
		DiagonalBrick = 40,
		/// <summary>
		/// HorizontalBrick
		/// </summary>
		HorizontalBrick = 41,
		/// <summary>
		/// Weave
		/// </summary>
		Weave = 42,
		/// <summary>
		/// Plaid
		/// </summary>
		Plaid = 43,
		/// <summary>
		/// Divot
		/// </summary>
		Divot = 44,
		/// <summary>
		/// DottedGrid
		/// </summary>
		DottedGrid = 45,
		/// <summary>
		/// DottedDiamond
		/// </summary>
		DottedDiamond = 46,
		/// <summary>
		/// Shingle
		/// </summary>
		Shingle = 47,
		/// <summary>
		/// Trellis
		/// </summary>
		Trellis = 48,
		/// <summary>
		/// Sphere
		/// </summary>
		Sphere = 49,
		/// <summary>
		/// SmallGrid
		/// </summary>
		SmallGrid = 50,
		/// <summary>
		/// SmallCheckerBoard
		/// </summary>
		SmallCheckerBoard = 51,
		/// <summary>
		/// LargeCheckerBoard
		/// </summary>
		LargeCheckerBoard = 52,
		/// <summary>
		/// OutlinedDiamond
		/// </summary>
		OutlinedDiamond = 53,
		/// <summary>
		/// SolidDiamond
		/// </summary>
		SolidDiamond = 54
	}
}
