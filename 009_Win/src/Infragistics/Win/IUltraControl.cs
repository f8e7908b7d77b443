namespace Infragistics.Win
{
    using System.Windows.Forms;
    using Infragistics.Win.AppStyling;
    using Control = System.Windows.Forms.Control;
    using Infragistics.Shared;
    
	/// <summary>
	/// Interface for accessing the public properties and methods of an UltraControl.
	/// </summary>
	public interface IUltraControl
	{
		/// <summary>
		/// Returns a value indicating whether the control is in a flat UI mode.
		/// </summary>
		bool IsFlatMode { get; }

        /// <summary>
        /// Returns a value indicating whether the control is to support theming.
        /// </summary>
        bool SupportThemes { get; }

		/// <summary>
		/// Provides access to an IUIElementDrawFilter. If it is null then there is no filter for this control.
		/// </summary>
		IUIElementDrawFilter DrawFilter { get; }

		/// <summary>
		/// Provides access to an IUIElementCreationFilter. If it is null then there is no filter for this control.
		/// </summary>
        IUIElementCreationFilter CreationFilter { get; }

		/// <summary>
		/// Provides access to an IUIElementCursorFilter. If it is null then there is no filter for this control.
		/// </summary>
		IUIElementCursorFilter CursorFilter { get; }

		/// <summary>
		/// Provides access to an ISelectionManager object.
		/// </summary>
        ISelectionManager SelectionManager { get; }

		/// <summary>
		/// Provides access to a Cursor object that contains the default mouse pointer cursor for this control.
		/// </summary>
		System.Windows.Forms.Cursor DefaultCursor { get; }

		/// <summary>
		/// Notifies the control that a mouse enter element event occurred.
		/// </summary>
		/// <param name="e">UIElementEventArgs containing information about the event.</param>
        void FireMouseEnterElement( UIElementEventArgs e );
	
		/// <summary>
		/// Notifies the control that a mouse leave event occurred.
		/// </summary>
		/// <param name="e">UIElementEventArgs containing information about the event.</param>
        void FireMouseLeaveElement( UIElementEventArgs e );

		/// <summary>
		/// Returns the <see cref="ComponentRole"/> instance that is used to apply appearance settings the UI.
		/// </summary>
        ComponentRole ComponentRole { get; }
	}
}
