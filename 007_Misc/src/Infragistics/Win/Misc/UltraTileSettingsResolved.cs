/*
 * Resolves a tile's effective settings and appearances by checking the tile's own settings first,
 * then the owning panel's tile settings, then an application style role, and finally built-in
 * defaults. The appearance methods share one pattern: they pick the style control and role,
 * optionally apply the style before the settings, merge the tile's appearance and then the
 * panel's, optionally apply the style after, and fill whatever is still requested with defaults.
 * Every call passes the same requestedProps by reference, and the defaults only set values whose
 * flags remain, so the call order is the precedence order. The button methods run a hot-tracked
 * chain before the normal chain when hot-tracking. Scalar properties use the same tile-then-panel
 * fallback, where a "Default" value, zero or an empty size means unset.
 */
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Class which contains the resolved values for all relevant UltraTile properties.
	/// </summary>
	public sealed class UltraTileSettingsResolved
	{
		#region Member Variables

		/// <summary>
		/// The tile whose settings are resolved; every member reads it without a null check, so the
		/// constructor expects a non-null tile.
		/// </summary>
		private UltraTile tile;

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Internal, so only code in this assembly creates the resolver for a tile.
		/// </summary>
		internal UltraTileSettingsResolved(UltraTile tile)
		{
			this.tile = tile;
		}
		#endregion // Constructor

		#region Methods

		#region Public Methods

		/// <summary>
		/// Resolves the UltraTile's <see cref="UltraTileSettings.Appearance"/> property.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			// The public overload always applies the BackColor and ImageBackground defaults at the
			// end.
			this.ResolveAppearance(ref appearanceData, ref requestedProps, true);
		}

		/// <summary>
		/// With resolveDefaults false the method stops before the defaults, so BackColor and
		/// ImageBackground stay flagged in requestedProps when nothing in the chain supplied them,
		/// and the caller can fill them itself.
		/// </summary>
		internal void ResolveAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool resolveDefaults)
		{
			// Style lookups use the owning panel when the tile has one, otherwise the tile itself,
			// so a tile inside a panel follows the panel's style.
			UltraControlBase control = tile.Owner ?? (UltraControlBase)tile;

			// The resolution order tells whether the style role is applied before the settings,
			// after them, or both, and so whether the style or the settings wins for a property
			// both supply.
			ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(control);
            UIRole desiredRole = StyleUtils.GetRole(control, StyleUtils.Role.UltraTile);
			// The role can be null, in which case both style steps are skipped and only settings
			// and defaults apply.
			if (resOrder.UseStyleBefore && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			// The tile's own settings are merged before the panel's, so a property set on the tile
			// wins over the same property set on the panel.
			UltraTileSettings tileSettings = tile.Settings;
			UltraTileSettings parentSettings = null;
			if (tile.Owner != null)
				parentSettings = tile.Owner.TileSettings;

			// The Has checks let an appearance that was never created be skipped.
			if (tileSettings.HasAppearance)
				tileSettings.Appearance.MergeData(ref appearanceData, ref requestedProps);
			if (parentSettings != null && parentSettings.HasAppearance)
				parentSettings.Appearance.MergeData(ref appearanceData, ref requestedProps);

			// The style is applied again after the settings, so it only fills properties the
			// settings left requested.
			if (resOrder.UseStyleAfter && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			// apply defaults
			//
			if (!resolveDefaults)
				return;

			// The fallback comes from the tile's BackColor and BackgroundImage, and each flag is
			// cleared once set, keeping requestedProps in step with what has been resolved.
			if ((AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor)
			{
				appearanceData.BackColor = tile.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((AppearancePropFlags.ImageBackground & requestedProps) == AppearancePropFlags.ImageBackground)
			{
                appearanceData.ImageBackground = tile.BackgroundImage;
				requestedProps &= ~AppearancePropFlags.ImageBackground;
			}
		}

		/// <summary>
		/// Resolves the UltraTile's <see cref="UltraTileSettings.CloseButtonAppearance"/> property.
		/// </summary>
		/// <param name="appearanceData">The appearance structure which will be modified as a result of the merge.</param>
		/// <param name="requestedProps">The properties which are requested for merge.</param>
		/// <param name="hotTrack">True if this is the hot-tracked state.</param>
		public void ResolveCloseButtonAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool hotTrack)
		{
			// Same style control choice as in ResolveAppearance.
			UltraControlBase control = tile.Owner ?? (UltraControlBase)tile;

			ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(control);
			// The close button role depends on the tile's current State, unlike the state change
			// button methods, which each pass a fixed state.
			UIRole desiredRole = StyleUtils.GetRole(control, UltraTilePanel.GetTileHeaderButtonRole(TileHeaderButtonType.Close, tile.State));

			UltraTileSettings tileSettings = tile.Settings;
			UltraTileSettings parentSettings = null;
			if (tile.Owner != null)
				parentSettings = tile.Owner.TileSettings;

			// When hot-tracking, the hot-track chain (style, tile, panel, style) runs first with
			// RoleState.HotTracked; the normal chain then runs on the same flags and only fills
			// what the hot-track appearances did not supply.
			if (hotTrack)
			{
				if (resOrder.UseStyleBefore && desiredRole != null)
					desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);

				if (tileSettings.HasCloseButtonHotTrackAppearance)
					tileSettings.CloseButtonHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
				if (parentSettings != null && parentSettings.HasCloseButtonHotTrackAppearance)
					parentSettings.CloseButtonHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);

				if (resOrder.UseStyleAfter && desiredRole != null)
					desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);
			}

			// This normal-state chain runs whether or not hotTrack is set, so a hot-tracked button
			// falls back to its normal appearance for every property left open.
			if (resOrder.UseStyleBefore && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			if (tileSettings.HasCloseButtonAppearance)
				tileSettings.CloseButtonAppearance.MergeData(ref appearanceData, ref requestedProps);
			if (parentSettings != null && parentSettings.HasCloseButtonAppearance)
				parentSettings.CloseButtonAppearance.MergeData(ref appearanceData, ref requestedProps);

			if (resOrder.UseStyleAfter && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			// apply defaults
			//
			if ((AppearancePropFlags.ThemedElementAlpha & requestedProps) == AppearancePropFlags.ThemedElementAlpha)
			{
				// Only ThemedElementAlpha gets a default here; other properties still requested
				// are returned unresolved.
				appearanceData.ThemedElementAlpha = Alpha.Opaque;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}
		}

		/// <summary>
		/// Resolves the UltraTile's <see cref="UltraTileSettings.HeaderAppearance"/> property.
		/// </summary>
		/// <param name="appearanceData">The appearance structure which will be modified as a result of the merge.</param>
		/// <param name="requestedProps">The properties which are requested for merge.</param>
		public void ResolveHeaderAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			// The header uses the TileHeader role and has no hot-track state.
			UltraControlBase control = tile.Owner ?? (UltraControlBase)tile;

			ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(control);
            UIRole desiredRole = StyleUtils.GetRole(control, StyleUtils.Role.TileHeader);
			if (resOrder.UseStyleBefore && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			UltraTileSettings tileSettings = tile.Settings;
			UltraTileSettings parentSettings = null;
			if (tile.Owner != null)
				parentSettings = tile.Owner.TileSettings;

			if (tileSettings.HasHeaderAppearance)
				tileSettings.HeaderAppearance.MergeData(ref appearanceData, ref requestedProps);
			if (parentSettings != null && parentSettings.HasHeaderAppearance)
				parentSettings.HeaderAppearance.MergeData(ref appearanceData, ref requestedProps);

			if (resOrder.UseStyleAfter && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			// apply defaults
			//
			if ((AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor)
			{
                // Header defaults are the system window colors and ellipsis trimming, applied only
                // for flags still set after the style and settings.
                appearanceData.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((AppearancePropFlags.ForeColor & requestedProps) == AppearancePropFlags.ForeColor)
			{
				appearanceData.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((AppearancePropFlags.TextTrimming & requestedProps) == AppearancePropFlags.TextTrimming)
			{
				// HeaderExtent asks for TextTrimming through this method, so the caption is
				// measured with ellipsis trimming unless an appearance or the style sets another
				// value.
				appearanceData.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}
		}

		/// <summary>
		/// Resolves the UltraTile's <see cref="UltraTileSettings.StateChangeButtonLargeAppearance"/> property.
		/// </summary>
		/// <param name="appearanceData">The appearance structure which will be modified as a result of the merge.</param>
		/// <param name="requestedProps">The properties which are requested for merge.</param>
		/// <param name="hotTrack">True if this is the hot-tracked state.</param>
		public void ResolveStateChangeButtonLargeAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool hotTrack)
		{
			// The state change button for a Large tile has its own appearances and role, separate
			// from the Normal one below.
			UltraControlBase control = tile.Owner ?? (UltraControlBase)tile;

			ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(control);
			// The role is requested for TileState.Large regardless of the tile's current state;
			// the caller picks this method or the Normal one.
			UIRole desiredRole = StyleUtils.GetRole(control, UltraTilePanel.GetTileHeaderButtonRole(TileHeaderButtonType.StateChange, TileState.Large));

			UltraTileSettings tileSettings = tile.Settings;
			UltraTileSettings parentSettings = null;
			if (tile.Owner != null)
				parentSettings = tile.Owner.TileSettings;

			if (hotTrack)
			{
				if (resOrder.UseStyleBefore && desiredRole != null)
					desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);

				if (tileSettings.HasStateChangeButtonLargeHotTrackAppearance)
					tileSettings.StateChangeButtonLargeHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
				if (parentSettings != null && parentSettings.HasStateChangeButtonLargeHotTrackAppearance)
					parentSettings.StateChangeButtonLargeHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);

				if (resOrder.UseStyleAfter && desiredRole != null)
					desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);
			}

			if (resOrder.UseStyleBefore && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			if (tileSettings.HasStateChangeButtonLargeAppearance)
				tileSettings.StateChangeButtonLargeAppearance.MergeData(ref appearanceData, ref requestedProps);
			if (parentSettings != null && parentSettings.HasStateChangeButtonLargeAppearance)
				parentSettings.StateChangeButtonLargeAppearance.MergeData(ref appearanceData, ref requestedProps);

			if (resOrder.UseStyleAfter && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			// apply defaults
			//
			if ((AppearancePropFlags.ThemedElementAlpha & requestedProps) == AppearancePropFlags.ThemedElementAlpha)
			{
				appearanceData.ThemedElementAlpha = Alpha.Opaque;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}
		}

		/// <summary>
		/// Resolves the UltraTile's <see cref="UltraTileSettings.StateChangeButtonNormalAppearance"/> property.
		/// </summary>
		/// <param name="appearanceData">The appearance structure which will be modified as a result of the merge.</param>
		/// <param name="requestedProps">The properties which are requested for merge.</param>
		/// <param name="hotTrack">True if this is the hot-tracked state.</param>
		public void ResolveStateChangeButtonNormalAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool hotTrack)
		{
			// Same pattern as the Large variant, but with the Normal appearances and the
			// TileState.Normal role.
			UltraControlBase control = tile.Owner ?? (UltraControlBase)tile;

			ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(control);
			// The role is requested for TileState.Normal regardless of the tile's current state.
			UIRole desiredRole = StyleUtils.GetRole(control, UltraTilePanel.GetTileHeaderButtonRole(TileHeaderButtonType.StateChange, TileState.Normal));

			UltraTileSettings tileSettings = tile.Settings;
			UltraTileSettings parentSettings = null;
			if (tile.Owner != null)
				parentSettings = tile.Owner.TileSettings;

			if (hotTrack)
			{
				if (resOrder.UseStyleBefore && desiredRole != null)
					desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);

				if (tileSettings.HasStateChangeButtonNormalHotTrackAppearance)
					tileSettings.StateChangeButtonNormalHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);
				if (parentSettings != null && parentSettings.HasStateChangeButtonNormalHotTrackAppearance)
					parentSettings.StateChangeButtonNormalHotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);

				if (resOrder.UseStyleAfter && desiredRole != null)
					desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.HotTracked);
			}

			if (resOrder.UseStyleBefore && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			if (tileSettings.HasStateChangeButtonNormalAppearance)
				tileSettings.StateChangeButtonNormalAppearance.MergeData(ref appearanceData, ref requestedProps);
			if (parentSettings != null && parentSettings.HasStateChangeButtonNormalAppearance)
				parentSettings.StateChangeButtonNormalAppearance.MergeData(ref appearanceData, ref requestedProps);

			if (resOrder.UseStyleAfter && desiredRole != null)
				desiredRole.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);

			// apply defaults
			//
			if ((AppearancePropFlags.ThemedElementAlpha & requestedProps) == AppearancePropFlags.ThemedElementAlpha)
			{
				appearanceData.ThemedElementAlpha = Alpha.Opaque;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}
		}
		#endregion // Public Methods

		#endregion // Methods

		#region Properties

		#region BorderStyle

		/// <summary>
		/// Returns the resolved value of the UltraTile's <see cref="UltraTileSettings.BorderStyle"/> property.
		/// </summary>
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				object tmp;
				// A cached value is returned directly; otherwise the settings are checked and, if
				// neither sets a style, one is computed and cached.
				if (false == StyleUtils.GetCachedPropertyVal(this.tile, StyleUtils.CachedProperty.BorderStyle, out tmp))
				{
					UIElementBorderStyle defaultBorderStyle = UIElementBorderStyle.Default;

					UltraTileSettings tileSettings = this.tile.Settings;
					// An explicit value on the tile, then on the panel, is returned at once
					// without touching the cache, so changing a setting takes effect on the next
					// read.
					if (tileSettings.BorderStyle != UIElementBorderStyle.Default)
						return tileSettings.BorderStyle;

					UltraTilePanel tilePanel = this.tile.Owner;
					if (null != tilePanel)
					{
						tileSettings = tilePanel.TileSettings;
						if (tileSettings.BorderStyle != UIElementBorderStyle.Default)
							return tileSettings.BorderStyle;
					}

					// Only the value derived from the UltraTile style role, with Default and None
					// as the two fallbacks passed in, is stored in the cache under the BorderStyle
					// key.
					tmp = StyleUtils.CacheBorderStylePropertyValue(this.tile,
						StyleUtils.CachedProperty.BorderStyle,
						StyleUtils.GetRole(this.tile, StyleUtils.Role.UltraTile),
						defaultBorderStyle, UIElementBorderStyle.None);
				}

				// Both paths leave a boxed UIElementBorderStyle in tmp, so the cast is an
				// unboxing.
				return (UIElementBorderStyle)tmp;
			}
		}

		#endregion // BorderStyle

		#region CaptionHeight

		/// <summary>
		/// Returns the resolved value of the UltraTile's <see cref="UltraTileSettings.HeaderExtent"/> property.
		/// </summary>
		public int HeaderExtent
		{
			get
			{
				UltraTileSettings tileSettings = this.tile.Settings;
				// Zero means unset, so a tile value of 0 falls through to the panel and then to
				// measuring the header content.
				if (tileSettings.HeaderExtent != 0)
					return tileSettings.HeaderExtent;

				UltraTilePanel tilePanel = this.tile.Owner;
				if (null != tilePanel)
				{
					tileSettings = tilePanel.TileSettings;
					if (tileSettings.HeaderExtent != 0)
						return tileSettings.HeaderExtent;
				}

				// The computed height is the largest of 18 when either header button is shown, the
				// header image height, and the measured caption height. For example, buttons
				// shown, a 24 pixel image and a 20 pixel caption give max(18, 24, 20) = 24.
				int height = 0;
				if (this.ShowStateChangeButton || this.ShowCloseButton)
					height = Math.Max(height, 18);

				AppearanceData appData = new AppearanceData();
				// Only the properties that affect the header's size and text layout are resolved
				// before measuring.
				AppearancePropFlags propFlags = AppearancePropFlags.BorderColor | AppearancePropFlags.Image | AppearancePropFlags.FontData | AppearancePropFlags.FontSize | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.ForeColor | AppearancePropFlags.TextTrimming;
				this.ResolveHeaderAppearance(ref appData, ref propFlags);

				// The image is looked up through the tile's ImageList from the resolved
				// appearance, so an image set on the panel's header appearance also counts.
				Image image = appData.GetImage(this.tile.ImageList);
				if (null != image)
					height = Math.Max(height, image.Height);

				if (null != this.tile.CaptionFormatted)
				{
					// The caption is measured with the same resolved appearance data, so font and
					// trimming from the settings or style affect the result.
					Size sz = this.tile.CaptionFormatted.CalcSize(this.tile, ref appData, 0, DefaultableBoolean.False);
					height = Math.Max(height, sz.Height);
				}

				// With no buttons, no image and no caption the result is 0.
				return height;
			}
		}

		#endregion // CaptionHeight

		#region CaptionPosition

		/// <summary>
		/// Returns the resolved value of the UltraTile's <see cref="UltraTileSettings.HeaderPosition"/> property.
		/// </summary>
		public TileHeaderPosition HeaderPosition
		{
			get
			{
				UltraTileSettings tileSettings = this.tile.Settings;
				if (tileSettings.HeaderPosition != TileHeaderPosition.Default)
					return tileSettings.HeaderPosition;

				UltraTilePanel tilePanel = this.tile.Owner;
				if (null != tilePanel)
				{
					tileSettings = tilePanel.TileSettings;
					if(tileSettings.HeaderPosition != TileHeaderPosition.Default)
						return tileSettings.HeaderPosition;
				}

				// With no value on the tile or the panel, the header goes at the top.
				return TileHeaderPosition.Top;
			}
		}

		#endregion // CaptionPosition

		#region MaximumSize

		/// <summary>
		/// Returns the resolved value of the UltraTile's <see cref="UltraTileSettings.MaximumSize"/> property.
		/// </summary>
		public Size MaximumSize
		{
			get
			{
				// Each dimension combines the settings maximum with the tile's own MaximumSize,
				// where 0 means no limit on that side.
				Size settingsMaxSize = this.MaximumSizeHelper;
				Size controlMaxSize = this.tile.MaximumSize;

				// The result starts at 0 by 0, meaning unbounded when neither source limits a
				// dimension.
				Size result = Size.Empty;

                // If some dimension is 0 in control max size, we should use the settings
                if (controlMaxSize.Width == 0)
                {
                    // If the tile sets no width limit, the settings width is used, which may
                    // itself be 0. If both set one, the smaller wins: settings width 300 and tile
                    // width 200 give 200.
                    result.Width = settingsMaxSize.Width;
                }
                else if (settingsMaxSize.Width == 0)
			    {
				    result.Width = controlMaxSize.Width;
			    }
			    else
			    {
				    result.Width = Math.Min(settingsMaxSize.Width, controlMaxSize.Width);
			    }

                // Height follows the same rules as width: settings height 0 and tile height 150
                // give 150.
                if (controlMaxSize.Height == 0)
                {
                    result.Height = settingsMaxSize.Height;
                }
                else if (settingsMaxSize.Height == 0)
			    {
				    result.Height = controlMaxSize.Height;
			    }
			    else
			    {
				    result.Height = Math.Min(settingsMaxSize.Height, controlMaxSize.Height);
			    }

				return result;
			}
		}

		#endregion //MaximumSize

		#region MaximumSizeHelper

        private Size MaximumSizeHelper
		{
			get
			{
				UltraTileSettings tileSettings = this.tile.Settings;
				Size maxSize = tileSettings.MaximumSize;
				// Size.IsEmpty is true only when both width and height are 0, so a tile setting
				// with just one dimension, such as 300 by 0, is returned as it is and the panel's
				// value is not used for the other dimension.
				if (!maxSize.IsEmpty)
					return tileSettings.MaximumSize;

				UltraTilePanel tilePanel = this.tile.Owner;
				if (null != tilePanel)
				{
					tileSettings = tilePanel.TileSettings;
					// The panel's MaximumSize is used only when the tile sets neither dimension.
					if (!tileSettings.MaximumSize.IsEmpty)
						return tileSettings.MaximumSize;
				}

				// Empty here means no limit from the settings, leaving MaximumSize to the tile's
				// own value.
				return Size.Empty;
			}
		}

		#endregion //MaximumSizeHelper

		#region ShowCloseButton

		/// <summary>
		/// Returns the resolved value of the UltraTile's <see cref="UltraTileSettings.ShowCloseButton"/> property.
		/// </summary>
		public bool ShowCloseButton
		{
			get
			{
				UltraTileSettings tileSettings = this.tile.Settings;
				// DefaultableBoolean.Default defers to the panel; True or False on the tile wins.
				if (tileSettings.ShowCloseButton != DefaultableBoolean.Default)
					return tileSettings.ShowCloseButton == DefaultableBoolean.True;

				UltraTilePanel tilePanel = this.tile.Owner;
				if (null != tilePanel)
				{
					tileSettings = tilePanel.TileSettings;
					if (tileSettings.ShowCloseButton != DefaultableBoolean.Default)
						return tileSettings.ShowCloseButton == DefaultableBoolean.True;
				}

				// The close button is hidden unless the tile or the panel turns it on.
				return false;
			}
		}

		#endregion // ShowCloseButton

		#region ShowStateChangeButton

		/// <summary>
		/// Returns the resolved value of the UltraTile's <see cref="UltraTileSettings.ShowStateChangeButton"/> property.
		/// </summary>
		public bool ShowStateChangeButton
		{
			get
			{
				UltraTileSettings tileSettings = this.tile.Settings;
				if (tileSettings.ShowStateChangeButton != DefaultableBoolean.Default)
					return tileSettings.ShowStateChangeButton == DefaultableBoolean.True;

				UltraTilePanel tilePanel = this.tile.Owner;
				if (null != tilePanel)
				{
					tileSettings = tilePanel.TileSettings;
					if (tileSettings.ShowStateChangeButton != DefaultableBoolean.Default)
						return tileSettings.ShowStateChangeButton == DefaultableBoolean.True;
				}

				// The state change button is shown unless the tile or the panel turns it off;
				// this, together with ShowCloseButton, decides whether HeaderExtent reserves 18
				// pixels.
				return true;
			}
		}

		#endregion // ShowStateChangeButton

		#region ShowTileShadow

		/// <summary>
		/// Returns the resolved value of the UltraTile's <see cref="UltraTileSettings.ShowTileShadow"/> property.
		/// </summary>
		public bool ShowTileShadow
		{
			get
			{
				UltraTileSettings tileSettings = this.tile.Settings;
				if (tileSettings.ShowTileShadow != DefaultableBoolean.Default)
					return tileSettings.ShowTileShadow == DefaultableBoolean.True;

				UltraTilePanel tilePanel = this.tile.Owner;
				if (null != tilePanel)
				{
					tileSettings = tilePanel.TileSettings;
					if (tileSettings.ShowTileShadow != DefaultableBoolean.Default)
						return tileSettings.ShowTileShadow == DefaultableBoolean.True;
				}

				// The tile shadow is shown unless the tile or the panel turns it off.
				return true;
			}
		}

		#endregion // ShowTileShadow

		#endregion // Properties
	}
}
