using System;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A class that represents themed ScrollBar and its methods allow for drawing on different parts of the ScrollBar
	/// with alignment determined by the current theme.
	/// </summary>
	public class ThemedScrollBar : ThemeItemBase
	{
		private int minThumbGripSize = 17;

		internal ThemedScrollBar( ) : base( "SCROLLBAR" ) { }

		/// <summary>
		/// The minimum thickness of the thumb grip (should never be less than 1) for a scrollbar
		/// with an associated extent that's greater than the minimum thickness. If the scrollbar's thumb
		/// is smaller, its thickness will not to be less than its extent and it won't draw its thumb grip.
		/// </summary>
		public int MinimumThumbGripSize
		{
			get
			{
				return this.minThumbGripSize;
			}
			set
			{
				if (value == this.minThumbGripSize)
					return;

				if (value < 1)
					throw new ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_132"));

				this.minThumbGripSize = value;
			}
		}

		private static int ScrollStateFromButtonState(UIElementButtonState buttonState)
		{
			int state = 0;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				state = 4;
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				state = 3;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				state = 2;
			else
				state = 1;

			return state;
		}

		/// <summary>
		/// An area before button. Draws scroll up and down buttons depending on buttonState.
		/// </summary>
		/// <param name="direction"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawScrollButton(
			ScrollButton direction, 
			ref UIElementDrawParams drawParams, 
			Rectangle rect, 
			Rectangle clipRect, 
			UIElementButtonState buttonState)
		{
			int stateValue = 0;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				stateValue = 4;
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				stateValue = 3;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				stateValue = 2;
			else
				stateValue = 1;

			if (direction == ScrollButton.Down)
				stateValue += 4;
			else if (direction == ScrollButton.Left)
				stateValue += 8;
			else if (direction == ScrollButton.Right)
				stateValue += 12;

			return this.DrawThemeBackground(ref drawParams, 1 /* SBP_ARROWBTN */, stateValue, rect, clipRect);
		}

		/// <summary>
		/// An area between up and down scroll buttons (of vertical) and left and right scroll buttons (for horizontal scrollbar)
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method calls the same, more encompassing overload of DrawScrollThumb specifying true for drawThumbGrip.  
		/// The grip is only drawn when the thickness of the thumb (its height for a vertical scrollbar, its width for a horizontal scrollbar)
		/// is greater than or equal to the MinimumThumbGripSize property.
		/// </para>
		/// </remarks>
		/// <param name="orientation"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawScrollThumb(
			Orientation orientation, 
			ref UIElementDrawParams drawParams, 
			Rectangle rect, 
			Rectangle clipRect, 
			UIElementButtonState buttonState)
		{
			return this.DrawScrollThumb(orientation, ref drawParams, rect, clipRect, buttonState, true);
		}

		/// <summary>
		/// An area between up and down scroll buttons (of vertical) and left and right scroll buttons (for horizontal scrollbar).  
		/// Optionally draws a thumb grip, depending on the thumb size.
		/// </summary>
		/// <param name="orientation"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		/// <param name="drawThumbGrip"></param>
		/// <remarks>
		/// <para class="body">
		/// This method will only draw the grip of the thumb if 1) the thumb was drawn, 2) the drawThumbGrip argument
		/// is true and 3) the thickness of the thumb (its height for a vertical scrollbar, its width for a horizontal
		/// scrollbar) is greater than or equal to the MinimumThumbGripSize property.
		/// </para>
		/// </remarks>
		public bool DrawScrollThumb(
			Orientation orientation, 
			ref UIElementDrawParams drawParams, 
			Rectangle rect, 
			Rectangle clipRect, 
			UIElementButtonState buttonState, 
			bool drawThumbGrip)
		{
			int iPartGrip;
			int iPartThumb;
			int iStateValue;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				iStateValue = 4;
			else if ((buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown)
				iStateValue = 3;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				iStateValue = 2;
			else
				iStateValue = 1;

			bool vertical = orientation == Orientation.Vertical;
			if (vertical)
			{
				iPartGrip = 9; // SBP_GRIPPERVERT
				iPartThumb = 3; // SBP_THUMBBTNVERT;
			}
			else // Horizontal
			{
				iPartGrip = 8; // SBP_GRIPPERHORZ
				iPartThumb = 2; // SBP_THUMBBTNHORZ;
			}

			bool fDrewSomething = this.DrawThemeBackground(ref drawParams, iPartThumb, iStateValue, rect, clipRect);

			// Thumb grip.
			if (fDrewSomething)
			{
				int thickness = vertical ? rect.Height : rect.Width;

				// Don't draw the thumb grip unless the thickness of the thumb is AT or above
				// a minimum.
				if (drawThumbGrip &&
					thickness >= this.MinimumThumbGripSize)
					this.DrawThemeBackground(ref drawParams, iPartGrip, iStateValue, rect, clipRect);
			}

			return fDrewSomething;
		}

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="orientation"></param>
		/// <param name="topLeft"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawScrollTrack(
			Orientation orientation, 
			bool topLeft, 
			ref UIElementDrawParams drawParams, 
			Rectangle rect, 
			Rectangle clipRect, 
			UIElementButtonState buttonState)
		{
			int scrollState = ThemedScrollBar.ScrollStateFromButtonState(buttonState);

			int partId;
			if (orientation == Orientation.Horizontal)
			{
				if (topLeft)
					partId = 5; // SBP_UPPERTRACKHORZ
				else
					partId = 4; // SBP_LOWERTRACKHORZ
			}
			else
			{
				if (topLeft)
					partId = 7; // SBP_UPPERTRACKVERT
				else
					partId = 6; // SBP_LOWERTRACKVERT
			}

			return this.DrawThemeBackground(ref drawParams, partId, scrollState, rect, clipRect);
		}

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <param name="left"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		public bool DrawSizeBox(
			bool left,
			ref UIElementDrawParams drawParams, 
			Rectangle rect, 
			Rectangle clipRect)
		{
			int part = 10; // SBP_SIZEBOX
			int state = left ?
				2 /* SZB_LEFTALIGN */ : 1 /* SZB_RIGHTALIGN */;
			return this.DrawThemeBackground(ref drawParams, part, state, rect, clipRect);
		}
	}
}
