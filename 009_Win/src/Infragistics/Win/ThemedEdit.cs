using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates the parts for the EDIT class
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This class can be used to draw the individual parts of an element whose <see cref="UIElement.ThemeName"/> 
	/// is "EDIT". 
	/// </para>
	/// <para class="noteAlso">
	/// See Also <seealso cref="ThemedElement"/>, <seealso cref="ThemedElement.Elements"/>, <seealso cref="UIElement.ThemeName"/>
	/// </para>
	/// </remarks>
	public class ThemedEdit : ThemeItemBase
	{
		#region Constructors

		internal ThemedEdit( ) : base( "EDIT" )
		{		
		}

		#endregion // Constructors

		#region Public methods / properties

		/// <summary>
		/// Draws the EDIT's border and background
		/// </summary>
		/// <param name="editState">The state of the edit area to draw</param>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/>For internal use only.</param>
		/// <param name="rect">Rectangle in which to draw</param>
		/// <param name="clipRect">Clipping rectangle</param>
		/// <returns>if theme was drawn successfully</returns>
		public bool DrawEditArea(EditState editState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			drawParams.DrawBackColor( rect );

			int editPartArea = (int)EditParts.Area;
			int editPartedit	 = (int)editState;

			return DrawThemeBackground( ref drawParams,
				editPartArea, editPartedit,
				rect, clipRect, true );
		}
		/// <summary>
		/// The TM_GETCOLOR(TMT_FILLCOLOR) pair corresponds with the edit's background.
		/// </summary>
		public Color EditFillColor
		{
			get { return SystemColors.Window; }
		}

		/// <summary>
		/// The TM_GETCOLOR(TMT_FILLCOLOR) pair (with the edit parts = EDIT_READONLY) corresponds with the 
		/// edit control's background if readOnly is set to true.
		/// </summary>
		public Color EditFillColorReadOnly
		{
			get { return SystemColors.Control; }
		}


		/// <summary>
		/// The TM_GETCOLOR(TMT_TEXTCOLOR) pair corresponds with the color of the text in the edit.
		/// </summary>
		public Color EditTextColor
		{
			get { return SystemColors.WindowText; }
		}

		/// <summary>
		/// The TM_GETCOLOR(TMT_TEXTCOLOR) pair (with the edit parts = EDIT_READONLY) corresponds with the color 
		/// of the control's text when readOnly is set to true.
		/// </summary>
		public Color EditTextColorReadOnly
		{
			get { return this.EditTextColor; }
		}

		#endregion //Public methods / properties

		#region EditState

		/// <summary>
		/// Enumeration for EDIT states
		/// </summary>
		public enum EditState
		{
			/// <summary>
			/// EDE_NORMAL
			/// </summary>
			Normal		= 1,
			/// <summary>
			/// EDE_HOT
			/// </summary>
			Hot			= 2,
			/// <summary>
			/// EDE_SELECTED
			/// </summary>
			Selected	= 3,
			/// <summary>
			/// EDE_DISABLED
			/// </summary>
			Disabled	= 4,
			/// <summary>
			/// EDE_FOCUSED
			/// </summary>
			Focused		= 5,
			/// <summary>
			/// EDE_READONLY
			/// </summary>
			ReadOnly	= 6,
			/// <summary>
			/// EDE_ASSIST
			/// </summary>
			Assist		= 7,
		}
		#endregion // EditState

		#region EditParts

		// part ids of the EDIT theme class (vsstyle.h)
		private enum EditParts
		{
			Area = 1
		}

		#endregion // EditParts
	}
}
