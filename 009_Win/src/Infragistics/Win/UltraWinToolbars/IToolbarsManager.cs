using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The form display style for the form. Read-only.
	/// </summary>
	public enum FormDisplayStyle
	{
		/// <summary>
		/// Use default border style (RoundedSizable).
		/// </summary>
		Default = 0,

		/// <summary>
		/// Round corners and resizable border
		/// </summary>
		RoundedSizable = 1,

		/// <summary>
		/// Rounded corners and fixed border
		/// </summary>
		RoundedFixed = 2,

		/// <summary>
		/// Standard border without any rounded corners
		/// </summary>
		Standard = 3,

		/// <summary>
		/// Standard border used together with a ribbon
		/// </summary>
		StandardWithRibbon = 4,

		/// <summary>
		/// The form's display is left to Windows: no border or caption is drawn for it
		/// </summary>
		None = 5,

		/// <summary>
		/// Standard border of a form shown as an MDI child window
		/// </summary>
		MdiChildWindow = 6,

		/// <summary>
		/// Standard border of a form that is an MDI container
		/// </summary>
		MdiContainer = 7,

		/// <summary>
		/// Standard border of a tool window (small caption)
		/// </summary>
		StandardToolWindow = 8,

		/// <summary>
		/// A rounded form that is maximized: drawn without its borders
		/// </summary>
		BorderlessMaximized = 9,

		/// <summary>
		/// A rounded form whose window is offset by the width of its border (its border lies outside the screen)
		/// </summary>
		OffsetWindowOnBorder = 10,

		/// <summary>
		/// Standard border on a form that has a region of its own
		/// </summary>
		StandardWithFormRegion = 11,

		/// <summary>
		/// Border in the Windows Vista manner
		/// </summary>
		WindowsVista = 12,

		/// <summary>
		/// Border in the Office Aqua manner
		/// </summary>
		OfficeAqua = 13,

		/// <summary>
		/// The caption and borders are drawn by a Scenic ribbon
		/// </summary>
		ScenicRibbon = 14
	}

	/// <summary>
	/// Specifies the look of the border around a dockable form when it is floating or actually changes the borders of the form when the form is being displayed inside a window.
	/// </summary>
	public enum ToolbarFormBorderStyle
	{
		/// <summary>
		/// Does not display any borders.
		/// </summary>
		None = 0,

		/// <summary>
		/// Displays the dockable form with an Office 2007 like boud border.
		/// </summary>
		Office2007 = 1,

		/// <summary>
		/// Displays the dockable form with a themed border. Under Windows XP with no theming the border will appear as a standard border.
		/// </summary>
		Themed = 2,

		/// <summary>
		/// Displays the dockable form with standard border.
		/// </summary>
		NonThemed = 3,
        /// <summary>
        /// Specifies that a dockable form should use the border around a ribbon form, when it is floating or actually changes the borders of the form when the form is being displayed inside a window.
        /// </summary>
        ScenicRibbon = 4,

        /// <summary>
        /// Displays the dockable form with the square cornered border of Windows XP themes.
        /// </summary>
        XP_Squared = 5,

        /// <summary>
        /// The form shows no title bar of its own: the toolbars docked at its top stand for it.
        /// </summary>
        DockedToolbars = 6,

        /// <summary>
        /// Displays the dockable form with the standard, raised border (same as NonThemed).
        /// </summary>
        Standard = NonThemed,

        /// <summary>
        /// Displays the dockable form with the standard, raised three-dimensional border (same as NonThemed).
        /// </summary>
        ThreeD = NonThemed,

        /// <summary>
        /// Displays the dockable form with the standard, raised border of Visual Studio .Net (same as NonThemed).
        /// </summary>
        VsNetStyle = NonThemed,

        /// <summary>
        /// Displays the dockable form with the rounded Office 2007 border (same as Office2007).
        /// </summary>
        Rounded = Office2007,

        /// <summary>
        /// Displays the dockable form with the themed border of Windows XP (same as Themed).
        /// </summary>
        WindowsXP = Themed,

        /// <summary>
        /// Displays the dockable form with the themed border of Windows XP (same as Themed).
        /// </summary>
        XP = Themed,

        /// <summary>
        /// Displays the dockable form with the themed border of Windows XP (same as Themed).
        /// </summary>
        XPStyle = Themed

    }

    /// <summary>
	/// Interface for the UltraToolbarsManager control.
	/// </summary>
	public interface IToolbarsManager
	{ 
		/// <summary>
		/// The form display style for the form. Read-only.
		/// </summary>
		FormDisplayStyle FormDisplayStyle { get; }


        /// <summary>
        /// Indicates if the UltraToolbarsManager's form is the active form.
        /// </summary>
        bool IsFormActive { get; }

        /// <summary>
        /// Returns the form display style of an MDI child form.
        /// </summary>
        /// <param name="mdiCildForm">The MDI child for which to resolve the display style.</param>
        /// <returns>The FormDisplayStyle of the specified MDI child form</returns>
        FormDisplayStyle GetFormDisplayStyle( Form mdiCildForm );

        /// <summary>
        /// Resolves the appearance for a border based on the current form's FormDisplayStyle.
        /// </summary>
        /// <param name="appearance">The appearance data to be modified.</param>
        /// <param name="requestedProps">Flags indicating the properties for which the appearace should be resolved.</param>
        void ResolveFormBorderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps );


        /// <summary>
		/// This event is raised from the Dispose method of the form, and only if the dispose method has been called explicitly by the end user
		/// </summary>
		event EventHandler Disposed; 

		/// <summary>
		/// Raised when the FormDisplayStyle property has changed.
		/// </summary>
		event EventHandler FormDisplayStyleChanged;

		/// <summary>
		/// This event will be fired when the value of the property IsFormActive is changed
		/// <seealso cref="IsFormActive"/>
		/// </summary>
		event EventHandler FormActivationChanged;

        /// <summary>
        /// Specifies the look of the border around a dockable form when it is floating or actually changes the borders of the form when the form is being displayed inside a window.
        /// </summary>
        ToolbarFormBorderStyle ToolbarFormBorderStyle{ get; }
        /// <summary>
        /// Occurs after the style of the control's frame has been changed.
        /// </summary>
        event EventHandler ToolbarFormBorderStyleChanged;

        /// <summary>
        /// Returns the rounded form boarder width
        /// </summary>
        int RoundedFormBorderWidth { get; }

        /// <summary>
        /// Returns the control within which the Toolbar Manager is docked.
        /// </summary>
        Control DockWithinContainer { get; }

	}
}
