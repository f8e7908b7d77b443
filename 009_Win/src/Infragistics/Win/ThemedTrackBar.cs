using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates the parts for the TRACKBAR class
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This class can be used to draw the individual parts of an element whose <see cref="UIElement.ThemeName"/> 
	/// is "TRACKBAR". 
	/// </para>
	/// <para class="noteAlso">
	/// See Also <seealso cref="ThemedElement"/>, <seealso cref="ThemedElement.Elements"/>, <seealso cref="UIElement.ThemeName"/>
	/// </para>
	/// </remarks>
	public class ThemedTrackBar : ThemeItemBase
	{
		#region Constructors

		internal ThemedTrackBar( ) : base( "TRACKBAR" )
		{		
		}

		#endregion // Constructors

		#region Public methods / properties

		/// <summary>
		/// Draws the control's thumb button
		/// </summary>
		/// <param name="orientation">Trackbar's orientation.</param>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/>For internal use only.</param>
		/// <param name="rect">Rectangle in which to draw</param>
		/// <param name="clipRect">Clipping rectangle</param>
		/// <param name="buttonState">button state</param>
		/// <returns>if theme was drawn successfully</returns>
		public bool DrawThumb(Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState )
		{
			int iPartId;
			int iStateId;

			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				iStateId = (int) TrackBarThumbStates.Disabled;
			else
				if ( ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown )
				iStateId = (int) TrackBarThumbStates.Pressed;
			else
				if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				iStateId = (int) TrackBarThumbStates.Hot;
			else
				iStateId = (int) TrackBarThumbStates.Normal;

			if ( orientation == Orientation.Horizontal )
				iPartId = (int) TrackBarParts.ThumbBottom;
			else
				iPartId = (int) TrackBarParts.ThumbRight;

			return DrawThemeBackground( ref drawParams, iPartId, iStateId, rect, clipRect );
		}

		/// <summary>
		/// Draws the trackbar
		/// </summary>
		/// <param name="orientation">Trackbar's orientation.</param>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/>For internal use only.</param>
		/// <param name="rect">Rectangle in which to draw</param>
		/// <param name="clipRect">Clipping rectangle</param>
		/// <returns>if theme was drawn successfully</returns>
		public bool DrawTrack(Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int iPartId;

			if ( orientation == Orientation.Horizontal )
				iPartId = (int)TrackBarParts.Track;
			else
				iPartId = (int)TrackBarParts.TrackVertical;

			int iStateId = (int) TrackBarThumbStates.Normal;

			return DrawThemeBackground( ref drawParams, iPartId, iStateId, rect, clipRect );
		}
		#endregion //Public methods / properties

		#region TrackBarParts / TrackBarThumbStates

		// part and state ids of the TRACKBAR theme class (vsstyle.h)
		private enum TrackBarParts
		{
			Track			= 1,
			TrackVertical	= 2,
			ThumbBottom		= 4,
			ThumbRight		= 8
		}

		private enum TrackBarThumbStates
		{
			Normal			= 1,
			Hot				= 2,
			Pressed			= 3,
			Disabled		= 5
		}

		#endregion //TrackBarParts / TrackBarThumbStates
	}
}
