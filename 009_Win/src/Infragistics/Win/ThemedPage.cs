using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents a single theme 
	/// </summary>
	public class ThemedPage : ThemeItemBase
	{
		internal ThemedPage() : base( "PAGE" ) { }

		/// <summary>
		/// Draws the themed page arrow.
		/// </summary>
		/// <param name="orientation">The <see cref="System.Windows.Forms.Orientation"/> of the arrow button.</param>
		/// <param name="upLeft">A <see cref="System.Boolean"/> that indicates whether the arrow button is an Up/Left arrow or not and thus a Down/Right.</param>
		/// <param name="buttonState">The <see cref="UIElementButtonState"/> applied to the arrow.</param>
		/// <param name="drawParams">Current drawparams.</param>
		/// <param name="rect">Area of element. Background is drawn to fit this rect.</param>
		/// <param name="clipRect">Cliprect specifies what part of the area should be drawn.</param>
		/// <returns>A System.Boolean indicating the success or failure of this function.</returns>
		public bool DrawThemedPageArrow( 
			Orientation orientation, 
			bool upLeft, 
			UIElementButtonState buttonState,
			ref UIElementDrawParams drawParams,
			System.Drawing.Rectangle rect,
			System.Drawing.Rectangle clipRect )
		{
			const int PGRP_UP			= 1;
			const int PGRP_DOWN			= 2;
			const int PGRP_UPHORZ		= 3;
			const int PGRP_DOWNHORZ		= 4;

			const int NORMALSTATE   = 1;
			const int HOTSTATE      = 2;
			const int PRESSEDSTATE  = 3;
			const int DISABLEDSTATE = 4;

			int part;

			if (orientation == Orientation.Vertical)
			{
				if (upLeft)
					part = PGRP_UP;
				else
					part = PGRP_DOWN;
			}
			else
			{
				if (upLeft)
					part = PGRP_UPHORZ;
				else
					part = PGRP_DOWNHORZ;
			}

			int state;

			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive )
				state = DISABLEDSTATE;
			else if ( (buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver )
				state = PRESSEDSTATE;
			else if ( (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver )
				state = HOTSTATE;
			else
				state = NORMALSTATE;


			return this.DrawThemeBackground( ref drawParams, part, state, rect, clipRect );
		}
	}
}
