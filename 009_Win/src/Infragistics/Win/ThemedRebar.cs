using System.Drawing;

namespace Infragistics.Win
{
	#region ThemedRebar class

	/// <summary>
	/// A class which represents themed REBAR and its methods for drawing its various parts.
	/// </summary>
	public class ThemedRebar : ThemeItemBase
	{
		internal ThemedRebar( ) : base( "REBAR" ) { }

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="vertical"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		public bool DrawGripper(bool vertical, 
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int partId = vertical ? 2 /* RP_GRIPPERVERT */ : 1 /* RP_GRIPPER */;
			int stateId = 0; // Use normal state for gripper

			return this.DrawThemeBackground(ref drawParams,
				partId, stateId, rect, clipRect);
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
		/// <param name="vertical"></param>
		/// <param name="buttonState"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		public bool DrawChevron(bool vertical, UIElementButtonState buttonState,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int partId = vertical ? 5 /* RP_CHEVRONVERT */ : 4 /* RP_CHEVRON */;
			int stateId = 0;

			if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				stateId = 3; // CHEVS_PRESSED
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				stateId = 2; // CHEVS_HOT
			else
				stateId = 1; // CHEVS_NORMAL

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
		public bool DrawBand(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int partId = 3; // RP_BAND
			int stateId = 0;

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}
	}
	#endregion // ThemedRebar class
}
