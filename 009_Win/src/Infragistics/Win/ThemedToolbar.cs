using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates the parts for the TOOLBAR class
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This class can be used to draw the individual parts of an element whose <see cref="UIElement.ThemeName"/> 
	/// is "TOOLBAR". 
	/// </para>
	/// <para class="noteAlso">
	/// See Also <seealso cref="ThemedElement"/>, <seealso cref="ThemedElement.Elements"/>, <seealso cref="UIElement.ThemeName"/>
	/// </para>
	/// </remarks>
	public class ThemedToolbar : ThemeItemBase
	{
		#region Constructors

		internal ThemedToolbar() : base("TOOLBAR")
		{
		}

		#endregion // Constructors

		#region Public Methods
		/// <summary>
		/// Draws a toolbar button
		/// </summary>
		/// <param name="splitButton">Indicates whether this button is actually tw buttons side to side - one draws the image, the other the drop down</param>
		/// <param name="dropDownButton">Indicates whether this button contains a drop down</param>
		/// <param name="buttonState">The state of the button to draw</param>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/>For internal use only.</param>
		/// <param name="rect">Rectangle in which to draw</param>
		/// <param name="clipRect">Clipping rectangle</param>
		/// <returns>if theme was drawn successfully</returns>
		public bool DrawToolbarButton(bool splitButton, bool dropDownButton, UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int iPartId;

			if ( splitButton && dropDownButton )
				iPartId = (int)ToolbarParts.SplitButtonDropdown;
			else if ( splitButton && ! dropDownButton )
				iPartId = (int)ToolbarParts.SplitButton;
			else if ( !splitButton && dropDownButton )
				iPartId = (int)ToolbarParts.Dropdownbuton;
			else
				iPartId = (int)ToolbarParts.Button;

			int iStateId;
			bool pushed = 0 != (buttonState & UIElementButtonState.StateButtonDown );
			bool enabled = 0 == (buttonState & UIElementButtonState.Inactive );
			bool hot = 0 != (buttonState & UIElementButtonState.MouseOver );
			bool mouseDown = 0 != (buttonState & UIElementButtonState.MouseDown );

			if ( !enabled )
			{
				if ( pushed )
					iStateId = (int)ToolbarStates.Checked;
				else
					iStateId = (int)ToolbarStates.Disabled;
			}
			else if ( mouseDown && hot )
				iStateId = (int)ToolbarStates.Press;
			else
				if ( pushed && hot )
				iStateId = (int)ToolbarStates.HotCheck;
			else if ( pushed && ! hot )
				iStateId = (int)ToolbarStates.Checked;
			else if ( hot )
				iStateId = (int)ToolbarStates.Hot;
			else
					iStateId = (int)ToolbarStates.Normal;

			return DrawThemeBackground( ref drawParams, iPartId, iStateId, rect, clipRect );
		}
		#endregion // Public Methods

		#region ToolbarParts / ToolbarStates

		// part and state ids of the TOOLBAR theme class (vsstyle.h)
		private enum ToolbarParts
		{
			Button					= 1,
			Dropdownbuton			= 2,
			SplitButton				= 3,
			SplitButtonDropdown		= 4
		}

		private enum ToolbarStates
		{
			Normal					= 1,
			Hot						= 2,
			Press					= 3,
			Disabled				= 4,
			Checked					= 5,
			HotCheck				= 6
		}

		#endregion // ToolbarParts / ToolbarStates
	}
}
