namespace Infragistics.Win
{
    /// <summary>
    /// Interface implemented by objects that support AutoSize behavior.
    /// </summary>
    public interface ISupportsAutoSize
    {
        /// <summary>
        /// Gets or sets a value indicating whether the control will resize itself to fit the containted text.
        /// </summary>
        bool AutoSize { get; set; }

        /// <summary>
        /// Gets or sets the starting width.
        /// </summary>
        int StartWidth { get; set; }

        /// <summary>
        /// Gets or sets the starting height.
        /// </summary>
        int StartHeight { get; set; }

        /// <summary>
        /// Gets or sets the maximum width.
        /// </summary>
        int MaxWidth { get; set; }

        /// <summary>
        /// Gets or sets the maximum height.
        /// </summary>
        int MaxHeight { get; set; }
    }
}
