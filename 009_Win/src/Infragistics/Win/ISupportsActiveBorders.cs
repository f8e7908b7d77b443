namespace Infragistics.Win
{
    using Infragistics.Win.AppStyling;

	/// <summary>
	/// Indicates that the object will support active borders.
	/// </summary>
    public interface ISupportsActiveBorders
    {
		/// <summary>
		/// Gets the display style of either Standard or Flat.
		/// </summary>
        EmbeddableElementDisplayStyle DisplayStyle { get;}

		/// <summary>
		/// Gets a value indicating whether the mouse is either within the bounds of an element or over some kind of element.
		/// </summary>
        bool IsMouseOver { get;}

		/// <summary>
		/// Gets the background color of the object.
		/// </summary>
        System.Drawing.Color BackColor { get; }

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> of the UIElement button. 
        /// </summary>
        /// <param name="appData">The appearacne data</param>
        /// <param name="requestedProps">The required properties</param>
        /// <param name="role">The UI role</param>
        /// <param name="roleState">The role state</param>
        void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UIRole role, RoleState roleState);
    }
}
