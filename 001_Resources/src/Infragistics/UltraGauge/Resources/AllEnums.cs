/*
 * Declares the public enumerations that name the fixed option sets of the gauge resources
 * namespace. No member carries an explicit value, so each one is numbered from zero in declaration
 * order.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.UltraGauge.Resources
{
	public enum DialShape { Elliptical, Rectangular }

	public enum Direction { Left, Right, Upward, Downward }

	public enum GaugeImageType { Png, Jpg, Bmp, Gif }

	/// <summary>
	/// Gradient runs from Vertical as 0 to Elliptical as 8, so inserting a member ahead of others
	/// shifts every later number.
	/// </summary>
	public enum Gradient
	{
		Vertical,
		Horizontal,
		BackwardDiagonal,
		ForwardDiagonal,
		HorizontalBump,
		VerticalBump,
		Circular,
		Rectangular,
		Elliptical,
	}

	public enum ImageFit { Tile, Stretch, Center }

	public enum LinearOrientation { Horizontal, Vertical }

	public enum LinearTickmarkZPosition { AboveMarkers, BelowMarkers }

	public enum Measure { Pixels, Percent }

	public enum RadialLabelOrientation { Horizontal, Angular, Outward }

	public enum SegmentMode { SevenSegment, FourteenSegment }

	/// <summary>
	/// Texture holds 38 members numbered 0 to 37; appending keeps the numbers of existing members,
	/// while inserting one changes them.
	/// </summary>
	public enum Texture
	{
		Arrow,
		Bars,
		Blocks,
		Boxes,
		Button,
		Canvas,
		Carpet,
		Circle,
		Cloud,
		Crackle,
		CrownJewels,
		DarkGrain,
		Diamonds,
		Eye,
		FabricA,
		FabricB,
		GrainA,
		GrainB,
		GrainC,
		Grate,
		Horizontal,
		LightGrain,
		MetalCurtains,
		MoltenRock,
		Needles,
		Nubs,
		PaperTowel,
		Rings,
		Speckle,
		Staples,
		TVStatic,
		TreeRoots,
		TwirlA,
		TwirlB,
		Vague,
		Vertical,
		Weave,
		Wood,
	}
}
