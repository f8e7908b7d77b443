using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;


namespace Infragistics.Win
{
	#region ThemedButton Class

	/// <summary>
	/// A class which represents themed BUTTON and its methods for drawing its various parts.
	/// </summary>
	public class ThemedButton : ThemeItemBase
	{
		internal ThemedButton( ) : base( "BUTTON" ) { }

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		/// <param name="isDefault"></param>
		public bool DrawPushButton(ref UIElementDrawParams drawParams, 
			Rectangle rect, Rectangle clipRect, ButtonState buttonState, bool isDefault)
		{
            UIElementButtonState winButtonState = XPThemes.ElementButtonStateFromButtonState(buttonState);

			return this.DrawPushButton(ref drawParams, rect, 
				clipRect, winButtonState, isDefault);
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
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		/// <param name="isDefault"></param>
		public bool DrawPushButton(ref UIElementDrawParams drawParams, 
			Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState, bool isDefault)
		{
			int partId = 1; // BP_PUSHBUTTON
			int stateId = 0;

			// Indeterminate is drawn like checked.
			//
			bool isChecked = (buttonState & UIElementButtonState.StateButtonDown) != 0  ? 
				true :
				(buttonState & UIElementButtonState.Indeterminate)!= 0;
			bool isPushed = (buttonState & UIElementButtonState.MouseDown) != 0;
			bool isOver = (buttonState & UIElementButtonState.MouseOver) != 0;
			bool isDisabled = (buttonState & UIElementButtonState.Inactive) != 0;

			if (isDisabled && !isChecked)
				stateId = 4; // PBS_DISABLED
			else if (isChecked || isPushed && isOver)
				stateId = 3; // PBS_PRESSED
			else if (isOver)
				stateId = 2; // PBS_HOT
			else if (isDefault)
				stateId = 5; // PBS_DEFAULTED
			else
				stateId = 1; // PBS_NORMAL
		
			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);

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
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawRadioButton(ref UIElementDrawParams drawParams, Rectangle rect, 
			Rectangle clipRect, ButtonState buttonState)
		{
            UIElementButtonState winButtonState = XPThemes.ElementButtonStateFromButtonState(buttonState);

			return this.DrawRadioButton(ref drawParams, rect, clipRect, winButtonState);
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
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawRadioButton(ref UIElementDrawParams drawParams, Rectangle rect, 
			Rectangle clipRect, UIElementButtonState buttonState)
		{
			int partId = 2; // BP_RADIOBUTTON

			bool isChecked = (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown || 
				(buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate;

			int stateId = 0;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
			{
				if (isChecked)
					stateId = 8; // RBS_CHECKEDDISABLED
				else
					stateId = 4; // RBS_UNCHECKEDDISABLED
			}
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
			{
				if (isChecked)
					stateId = 7; // RBS_CHECKEDPRESSED
				else
					stateId = 3; // RBS_UNCHECKEDPRESSED
			}
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
			{
				if (isChecked)
					stateId = 6; // RBS_CHECKEDHOT
				else
					stateId = 2; // RBS_UNCHECKEDHOT
			}
			else
			{
				if (isChecked)
					stateId = 5; // RBS_CHECKEDNORMAL
				else
					stateId = 1; // RBS_UNCHECKEDNORMAL
			}

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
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
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		/// <param name="checkState"></param>
		public bool DrawCheckBox(ref UIElementDrawParams drawParams, Rectangle rect, 
			Rectangle clipRect, ButtonState buttonState, CheckState checkState)
		{
            UIElementButtonState winButtonState = XPThemes.ElementButtonStateFromButtonState(buttonState);
            
            return this.DrawCheckBox(ref drawParams, rect, clipRect, winButtonState, 
				checkState);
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
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		/// <param name="checkState"></param>
		public bool DrawCheckBox(ref UIElementDrawParams drawParams, Rectangle rect, 
			Rectangle clipRect, UIElementButtonState buttonState, CheckState checkState)
		{
			int partId = 3; // BP_CHECKBOX
			int stateId = 0;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
			{
				if (checkState == CheckState.Checked)
					stateId = 8; // CBS_CHECKEDDISABLED
				else if (checkState == CheckState.Unchecked)
					stateId = 4; // CBS_UNCHECKEDDISABLED
				else
					stateId = 12; // CBS_MIXEDDISABLED

			}
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
			{
				if (checkState == CheckState.Checked)
					stateId = 7; // CBS_CHECKEDPRESSED
				else if (checkState == CheckState.Unchecked)
					stateId = 3; // CBS_UNCHECKEDPRESSED
				else
					stateId = 11; // CBS_MIXEDPRESSED
				
			}
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
			{
				if (checkState == CheckState.Checked)
					stateId = 6; // CBS_CHECKEDHOT
				else if (checkState == CheckState.Unchecked)
					stateId = 2; // CBS_UNCHECKEDHOT
				else
					stateId = 10; // CBS_MIXEDHOT
			}
			else
			{
				if (checkState == CheckState.Checked)
					stateId = 5; // CBS_CHECKEDNORMAL
				else if (checkState == CheckState.Unchecked)
					stateId = 1; // CBS_UNCHECKEDNORMAL
				else
					stateId = 9; // CBS_MIXEDNORMAL
			}

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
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
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="enabled"></param>
		public bool DrawGroupByBox(ref UIElementDrawParams drawParams, Rectangle rect, 
			Rectangle clipRect, bool enabled)
		{
			//	BP_GROUPBOX	The group box is a rectangle that is drawn around a group of windows. Its purpose is to group a collection of controls in a form.
			//		GBS_NORMAL	Normal
			//		GBS_DISABLED	Disabled
			int part = 4;
			int state = enabled ?
				1 : 2;
			return this.DrawThemeBackground(ref drawParams, part, state, rect, clipRect);
		}

		#region ButtonAccentColor
		/// <summary>
		/// Returns theme's button accent color
		/// <remarks>
		/// <para class="body">
		/// This color may be used to draw the 1px border showing the non-default button, for example.
		/// </para>
		/// </remarks>
		/// </summary>
		public System.Drawing.Color ButtonAccentColor		
		{
			get 
			{ 
				return this.GetThemeColor( 
					1 /* BP_PUSHBUTTON */, 2 /* PBS_HOT */, 
					ThemeColorProperty.ACCENTCOLORHINT );
			}
		}

		#endregion // ButtonAccentColor



		#region GroupBoxTextColor
		/// <summary>
		/// Returns theme's group box text color
		/// <remarks>
		/// <para class="body">
		/// TextColor of GroupBox's Normal State
		/// </para>
		/// </remarks>
		/// </summary>
		public System.Drawing.Color GroupBoxTextColor
		{
			get 
			{ 
				return this.GetThemeColor( 
					4 /* BP_GROUPBOX */, 1 /* GBS_NORMAL */, 
					ThemeColorProperty.TEXTCOLOR );
			}
		}

		#endregion // GroupBoxTextColor


		#region GroupBoxBorderColor
		/// <summary>
		/// Returns theme's group box border color
		/// <remarks>
		/// <para class="body">
		/// This color may be used to draw the group box's border, for example.
		/// </para>
		/// </remarks>
		/// </summary>
		public System.Drawing.Color GroupBoxBorderColor
		{
			get 
			{ 
				return this.GetThemeColor( 
					4 /* BP_GROUPBOX */, 1 /* GBS_NORMAL */, 
					ThemeColorProperty.BORDERCOLORHINT );
			}
		}

		#endregion // GroupBoxBorderColor


        /// <summary>
        /// This returns the ForeColor for a Spin Button (next to a Combo Button) for the currently
        /// selected Visual Style.
        /// </summary>
        /// <remarks>
        /// This property returns the browser ColorButton Text value for the currently selected 
        /// Visual Style for Windows XP.  If a Windows XP Visual Style Theme is not selected 
        /// the ControlText color for the particular application running will be returned.
        /// </remarks>
        public Color ScrollButtonForeColor
        {
            get
            {
                String msThemeName = XPThemes.CurrentMsThemeName;
                switch (msThemeName)
                {
                    case "NormalColor":
                        return (Color.FromArgb(77,97,133));
                    case "HomeStead":
                        return (Color.White);
                    case "Metallic":
                        return (Color.FromArgb(63,61,61));
                    default:
                        return (SystemColors.ControlText);
                }
            }
        }
        /// <summary>
        /// This returns a disabled ForeColor for a Spin Button (next to a Combo Button) for the currently
        /// selected Visual Style.
        /// </summary>
        /// <remarks>
        /// This property returns the browser ColorButton Text value for the currently selected 
        /// Visual Style for Windows XP.  If a Windows XP Visual Style Theme is not selected 
        /// the GrayText color for the particular application running will be returned.
        /// </remarks>
        public Color ScrollButtonForeColorDisabled
        {
            get
            {
                String msThemeName = XPThemes.CurrentMsThemeName;
                switch (msThemeName)
                {
                    case "NormalColor":
                    case "HomeStead":
                    case "Metallic":
                        return (Color.FromArgb(201,201,194));
                    default:
                        return (SystemColors.GrayText);
                }
            }
        }

	}
	#endregion // ThemedButton class
}
