// Written for the build: the enumerations and the interface of the activity indicator.
using System;

namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// The look of an activity indicator.
	/// </summary>
	public enum ActivityIndicatorViewStyle
	{
		/// <summary>Aero where themes are active, else standard.</summary>
		Default,
		/// <summary>Standard.</summary>
		Standard,
		/// <summary>Aero.</summary>
		Aero
	}

	/// <summary>
	/// How the marker of a marquee activity indicator moves.
	/// </summary>
	public enum MarqueeAnimationStyle
	{
		/// <summary>The marker moves across and starts again at the other side.</summary>
		Continuous
	}

	/// <summary>
	/// The settings that control the drawing of an activity indicator.
	/// </summary>
	public interface IActivityIndicatorInfo
	{
	}

	/// <summary>
	/// The properties of UltraActivityIndicator whose changes are notified.
	/// </summary>
	public enum ActivityIndicatorPropertyIds
	{
		/// <summary>AnimationEnabled</summary>
		AnimationEnabled,
		/// <summary>AnimationSpeed</summary>
		AnimationSpeed,
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>Appearances</summary>
		Appearances,
		/// <summary>BorderStyle</summary>
		BorderStyle,
		/// <summary>MarqueeAnimationStyle</summary>
		MarqueeAnimationStyle,
		/// <summary>MarqueeFillAppearance</summary>
		MarqueeFillAppearance,
		/// <summary>MarqueeMarkerWidth</summary>
		MarqueeMarkerWidth,
		/// <summary>RightToLeft</summary>
		RightToLeft,
		/// <summary>ViewStyle</summary>
		ViewStyle
	}
}
