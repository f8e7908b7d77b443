/*
 * Declares what a progress bar reads from its data source: the range and current value, the label
 * and percent format, orientation, border, style and segment width, and hooks that resolve the
 * appearance of the bar and of its fill area. IProgressBarInfoEx adds a collection of percent
 * settings. ProgressBarPropertyIds numbers the bar's properties, and ProgressBarStyle lists its
 * rendering styles.
 */
namespace Infragistics.Win.UltraWinProgressBar
{
	public interface IProgressBarInfo
	{
		AppearanceBase Appearance { get; }

		AppearanceBase FillAppearance { get; }

		int Minimum { get; }

		int Maximum { get; }

		int Value { get; }

		string Label { get; }

		string PercentFormat { get; }

		bool ShowLabel { get; }

		System.Windows.Forms.Orientation Orientation { get; }

		UIElementBorderStyle BorderStyle { get; }

		ProgressBarStyle Style { get; }

		/// <summary>
		/// Both resolve methods take the appearance data and the requested-property flags by ref,
		/// so the implementer writes straight into the caller's structures.
		/// </summary>
		void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		void ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		System.IFormatProvider FormatInfo { get; }

		int SegmentWidth { get; }

		Infragistics.Win.AppStyling.UIRole UIRole { get; }

		Infragistics.Win.AppStyling.UIRole UIRoleFillArea { get; }

		Infragistics.Win.AppStyling.ResolutionOrder ResolutionOrder { get; }
	}

	public interface IProgressBarInfoEx : IProgressBarInfo
	{
		PercentSettingsCollection PercentSettings { get; }
	}

	public enum ProgressBarPropertyIds
	{
		BorderStyle = 0,
		TextVisible = 1,
		Orientation = 2,
		Minimum = 3,
		Maximum = 4,
		Value = 5,
		Appearance = 6,
		FillAppearance = 7,
		Appearances = 8,
		Text = 9,
		Step = 10,
		PercentFormat = 11,
		Style = 12,
		FormatInfo = 13,
		SegmentWidth = 14,
		PercentSetting = 15,
		Percent = 16,
		PercentSettings = 17
	}

	public enum ProgressBarStyle
	{
		/// <summary>
		/// Default is -1, outside the 0 to 3 range used by the concrete styles.
		/// </summary>
		Default = -1,
		Continuous = 0,
		Segmented = 1,
		SegmentedPartial = 2,
		Office2007Continuous = 3
	}
}
