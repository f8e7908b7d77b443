/*
 * Takes a snapshot of an UltraDesktopAlert's resolved display, sizing, animation and
 * multiple-window settings and stores it in plain fields, so callers can read the computed values
 * without resolving them again. The constructor rejects a null alert and then copies all the
 * values in one pass. Nothing in this class refreshes the fields later, so a new instance is
 * needed to pick up later changes. Two derived properties interpret the stored multiple-window
 * display style.
 */
using System;
using System.Drawing;
using Misc=Infragistics.Win.Misc;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// Holds all resolved properties on <see cref="UltraDesktopAlert"/> instance for
	/// efficiency reasons.
	/// </summary>
	internal class UltraDesktopAlertResolvedPropertyCache
	{
		#region Private Members
		/// <summary>
		/// These initial values only last until the constructor runs, because InitializeFrom
		/// assigns every field.
		/// </summary>
		internal bool IsOffice2007Style									= false;

		internal UIElementButtonStyle ButtonStyleResolved				= UIElementButtonStyle.Default;

		internal bool CloseButtonVisibleResolved 						= false;

		internal bool DropDownButtonVisibleResolved 					= false;

		internal System.Drawing.Size FixedSizeResolved					= Size.Empty;

		internal System.Drawing.Size ImageSizeResolved 					= Size.Empty;

		internal System.Drawing.Size ButtonImageSizeResolved 			= Size.Empty;

		internal System.Drawing.Size CaptionAreaImageSizeResolved 		= Size.Empty;

		internal AnimationStyle AnimationStyleShowResolved				= AnimationStyle.Default;

		internal bool AutoCloseResolved									= false;
		
		internal AnimationStyle AnimationStyleAutoCloseResolved			= AnimationStyle.Default;

		internal int AutoCloseDelayResolved								= 0;

		internal float OpacityResolved									= 0;
		
		internal MultipleWindowDisplayStyle MultipleWindowDisplayStyleResolved = MultipleWindowDisplayStyle.None;

		internal bool TreatCaptionAsLink								= false;

		internal bool TreatTextAsLink									= false;
		
		internal bool TreatFooterTextAsLink								= false;
		#endregion //Private Members
		
		#region Constructor
		/// <summary>
		/// Values are captured once, at construction. The cache does not follow later changes to
		/// the alert.
		/// </summary>
		internal UltraDesktopAlertResolvedPropertyCache(UltraDesktopAlert desktopAlert)
		{
			if (desktopAlert == null)
				throw new ArgumentNullException("desktopAlert");

			this.InitializeFrom(desktopAlert);
		}
		#endregion //Constructor
		
		#region Methods

		#region Private

		#region InitializeFrom
		/// <summary>
		/// Reads each resolved property from the alert exactly once. The Size values are structs,
		/// so the cache keeps its own copies.
		/// </summary>
		private void InitializeFrom(UltraDesktopAlert desktopAlert)
		{
			this.IsOffice2007Style = desktopAlert.IsOffice2007Style;

			#region Resize Properites

			this.FixedSizeResolved = desktopAlert.FixedSizeResolved;
			this.ButtonStyleResolved = desktopAlert.ButtonStyleResolved;
			this.ImageSizeResolved = desktopAlert.ImageSizeResolved;
			this.ButtonImageSizeResolved = desktopAlert.ButtonImageSizeResolved;
			this.CloseButtonVisibleResolved = desktopAlert.CloseButtonVisibleResolved;
			this.DropDownButtonVisibleResolved = desktopAlert.DropDownButtonVisibleResolved;
			this.CaptionAreaImageSizeResolved = desktopAlert.CaptionAreaImageSizeResolved;
			#endregion //Resize Properites

			#region Animation Properties

			this.AutoCloseResolved = desktopAlert.AutoCloseResolved;
			this.AnimationStyleShowResolved = desktopAlert.AnimationStyleShowResolved;
			this.AnimationStyleAutoCloseResolved = desktopAlert.AnimationStyleAutoCloseResolved;
			this.AutoCloseDelayResolved = desktopAlert.AutoCloseDelayResolved;
			this.OpacityResolved = desktopAlert.OpacityResolved;
			#endregion //Animation Properties

			this.MultipleWindowDisplayStyleResolved = desktopAlert.MultipleWindowDisplayStyleResolved;
			// The link flags drop the Resolved suffix on the cache side, but they are filled from
			// the alert's resolved properties.
			this.TreatCaptionAsLink = desktopAlert.TreatCaptionAsLinkResolved;
			this.TreatTextAsLink = desktopAlert.TreatTextAsLinkResolved;
			this.TreatFooterTextAsLink = desktopAlert.TreatFooterTextAsLinkResolved;
		}
		#endregion //InitializeFrom
		#endregion //Private

		#endregion //Methods

		#region Properties

		#region AllowMultipleWindow
		internal bool AllowMultipleWindows
		{
			// Returns true for every style except None, so Tiled and any other style that is not
			// None both allow multiple windows.
			get { return this.MultipleWindowDisplayStyleResolved != MultipleWindowDisplayStyle.None; }
		}
		#endregion //AllowMultipleWindow

		#region TileMultipleWindows
		internal bool TileMultipleWindows
		{
			// Returns true only for Tiled. Any other style, including None, gives false, so
			// TileMultipleWindows being true implies AllowMultipleWindows is true.
			get { return this.MultipleWindowDisplayStyleResolved == MultipleWindowDisplayStyle.Tiled; }
		}
		#endregion //TileMultipleWindows
		#endregion //Properties
	}
}
