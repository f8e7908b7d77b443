namespace Infragistics.Win
{
	/// <summary>
	/// Filter modes for the AutoSuggest feature. Defines the type of data filtering which should occur when checking for matches.
	/// </summary>
	/// <remarks>
	/// <p class="body">This enum is used to set the <see cref="EmbeddableCustomListData.AutoSuggestFilterMode"/> property.</p>
	/// </remarks>
	public enum AutoSuggestFilterMode
	{
		/// <summary>
		/// The default filter mode is used.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Performs a data match for entries that start with the specified string.
		/// </summary>
		StartsWith = 1,

		/// <summary>
		/// Performs a data match for entries that contain the specified text anywhere.
		/// </summary>
		Contains = 2


	};

}
