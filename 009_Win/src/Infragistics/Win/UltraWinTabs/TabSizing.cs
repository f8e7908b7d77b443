namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Determines the manner in which tabs are sized.
    /// </summary>
    public enum TabSizing
    {
        /// <summary>
        /// Tabs are sized to accomodate their content.
        /// </summary>
        Default,
        /// <summary>
        /// Tabs are sized using a fixed width.
        /// </summary>
        Fixed,
        /// <summary>
        /// Tabs are sized to accomodate the longest tab and all tabs are resized to that size.
        /// </summary>
        Justified,
        /// <summary>
        /// Tabs are initially sized to accomodate their content widths and then their widths are increased to accomodate any extra tab area space.
        /// </summary>
        AutoSize,
		/// <summary>
		/// Tabs are initially sized to accomodate their content widths and then their widths are compressed to accomodate any extra tab area space. Compressed tabs will have a minimum width as described by the MinTabWidth property.
		/// </summary>
		Compressed,

		/// <summary>
		/// Tabs are initially sized to accomodate their content widths and their are arranged in a fixed number of rows.
		/// </summary>
		TabsPerRow,

		/// <summary>
		/// The width of the tabs within a row will be adjusted so that they occupy the entire width of the tab area.
		/// </summary>
		/// <seealso cref="UltraWinTabs.TabSizing.TabsPerRow">TabSizing.TabsPerRow Enumeration</seealso>
		SizeToFit
	}
}
