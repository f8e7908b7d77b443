using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling
{
	#region SharedObjectNames

	/// <summary>
	/// Constants for the predefined shared objects.
	/// </summary>
	/// <seealso cref="StyleResources.SharedObjects"/>
	/// <seealso cref="Infragistics.Win.AppStyling.Runtime.ApplicationStyleLibrary.SharedObjects"/>
	public class SharedObjectNames
	{
		/// <summary>
		/// ScrollBar
		/// </summary>
		public const string ScrollBar = "ScrollBar";

		/// <summary>
		/// ProgressBarEditor
		/// </summary>
		public const string ProgressBarEditor = "ProgressBarEditor";

		/// <summary>
		/// DateTimeEditor
		/// </summary>
		public const string DateTimeEditor = "DateTimeEditor";

		/// <summary>
		/// EmbeddableImageRenderer
		/// </summary>
		public const string EmbeddableImageRenderer = "EmbeddableImageRenderer";

		/// <summary>
		/// CheckEditor
		/// </summary>
		public const string CheckEditor = "CheckEditor";

		/// <summary>
		/// ColorPickerEditor
		/// </summary>
		public const string ColorPickerEditor = "ColorPickerEditor";

		/// <summary>
		/// EditorWithCombo
		/// </summary>
		public const string EditorWithCombo = "EditorWithCombo";

		/// <summary>
		/// FontNameEditor
		/// </summary>
		public const string FontNameEditor = "FontNameEditor";

		/// <summary>
		/// FormattedLinkEditor
		/// </summary>
		public const string FormattedLinkEditor = "FormattedLinkEditor";

		/// <summary>
		/// OptionSetEditor
		/// </summary>
		public const string OptionSetEditor = "OptionSetEditor";

		/// <summary>
		/// TimeZoneEditor
		/// </summary>
		public const string TimeZoneEditor = "TimeZoneEditor";

		/// <summary>
		/// EditorWithText
		/// </summary>
		public const string EditorWithText = "EditorWithText";

		/// <summary>
		/// EditorWithMask
		/// </summary>
		public const string EditorWithMask = "EditorWithMask";

		/// <summary>
		/// ValueList
		/// </summary>
		public const string ValueList = "ValueList";

		/// <summary>
		/// ToolTip
		/// </summary>
		public const string ToolTip = "ToolTip";

		/// <summary>
		/// DragDropIndicatorManager
		/// </summary>
		public const string DragDropIndicatorManager = "DragDropIndicatorManager";

		/// <summary>
		/// TrackBarEditor
		/// </summary>
		public const string TrackBarEditor = "TrackBarEditor";

		/// <summary>
		/// TimeSpanEditor
		/// </summary>
		public const string TimeSpanEditor = "TimeSpanEditor";

		/// <summary>
		/// Instances of this class cannot be created.
		/// </summary>
		/// <remarks>
		/// <para class="body">This class is not designed to be instantiated. The contents of this class are constants that can be referenced to identify the corresponding shared objects.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppStyling.Runtime.StyleInstance"/>
		private SharedObjectNames()
		{}
	}

	#endregion // SharedObjectNames 
}
