using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Parameters used when auto sizing an editor.
	/// </summary>
	public struct AutoSizeEditInfoParameters
	{
		/// <summary>
		/// Whether the editor is auto sized.
		/// </summary>
		public bool autoSize;

		/// <summary>
		/// The starting size.
		/// </summary>
		public Size startSize;

		/// <summary>
		/// The maximum size.
		/// </summary>
		public Size maxSize;

		/// <summary>
		/// Whether an extra line is added for padding.
		/// </summary>
		public bool addExtraLineForPadding;

		/// <summary>
		/// The height padding of a multiline text box.
		/// </summary>
		public int multiLineTextboxHeightPadding;
	}
}
