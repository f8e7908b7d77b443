/*
 * Builds up a toolbar tool's appearance one resolution phase at a time. The caller passes the
 * phase, the appearance being filled and the flags of properties still requested. Each phase pulls
 * from style roles and from settings appearances in a fixed order: the tool itself, then its
 * owner, owner parent, owner grandparent and manager settings. Earlier sources get the first
 * chance at each flag. The ResolutionOrderInfo decides whether style roles are consulted before or
 * after the settings, and whether settings are used at all. Edit-area appearances come from a
 * separate overridable method that only the Initial phase calls.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase

	/// <summary>
	/// Reresents toolbar tool class which provides the base implementation for any UltraToolbar tools.
	/// </summary>
    public abstract partial class ToolBase :
		KeyedSubObjectBase, 
		IComparable,
		IKeyTipProvider, 
		IProcessMnemonic
	{
		#region ResolveAppearancePhase

		/// <summary>
		/// Handles the Initial, HotTrack, Pressed, Tool, ToolOwner and Final phases; any other
		/// phase value leaves appearance and requestedProps untouched. A property counts as
		/// resolved once its flag is cleared from requestedProps, so call order within a case sets
		/// priority.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="This is the best design for the type we're dealing with")]		
		protected virtual void ResolveAppearancePhase(
			ref ResolveAppearancePhaseInfo phaseInfo,
			ref Infragistics.Win.AppearanceData appearance,
			ref AppearancePropFlags	requestedProps )
		{
			// Passed to the tool-level helper; being in a menu area also suppresses the
			// ribbon-group flag below.
			bool ownerIsMenuArea = phaseInfo.MenuSettings != null ||this.OwnerIsApplicationMenuArea;

			ResolutionOrderInfo resolutionOrder	= phaseInfo.ResolutionOrder;
			UIRole uiRole						= phaseInfo.UIRole;

			UltraToolbarsManager manager		= phaseInfo.Manager;

			SettingsBase ownerSettings			= phaseInfo.OwnerSettings;
			SettingsBase managerSettings		= phaseInfo.ManagerSettings;
			SettingsBase ownerParentSettings	= phaseInfo.OwnerParentSettings;
			SettingsBase ownerGrandparentSettings = phaseInfo.OwnerGrandparentSettings;

			bool ownerIsRibbonGroup = false;

			// The tool-level helper never receives both ownerIsMenuArea and ownerIsRibbonGroup as
			// true.
			if ( !ownerIsMenuArea && this.OwnerIsRibbonGroup )
			{
				ownerIsRibbonGroup = true;
			}

			switch ( phaseInfo.Phase )
			{
				case AppearanceResolutionPhase.Initial:
					 
					// The customized image is applied before any other source and its flag is
					// cleared, so nothing later can replace it. This happens only when Image is
					// still requested and not already set on the appearance.
					if ( ( requestedProps & AppearancePropFlags.Image ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
					{
						if ( this.ShouldSerializeCustomizedImage(true) )
						{
							appearance.Image = this.CustomizedImage;
							requestedProps &= ~AppearancePropFlags.Image;
						}
					}

					// Declared outside the edit-area branch so it stays 0 for other tools, which
					// makes the restore after the defaults a no-op for them.
					AppearancePropFlags tempProps = 0;

					// Edit-area order: role in Normal state, then edit appearances, then role
					// again, depending on the resolution order.
					if ( phaseInfo.EditArea )
					{
						if ( resolutionOrder.UseStyleBefore )
							phaseInfo.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

						this.InitializeEditAreaAppearance(ref phaseInfo, ref appearance, ref requestedProps); 

						if ( resolutionOrder.UseStyleAfter )
							phaseInfo.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

						// strip these attributes so they don't come into play during
						// the following resolution steps; they are restored once the
						// defaults have been resolved.
						//
						if ( (tempProps = (((AppearancePropFlags)0x200000001L) & requestedProps)) != 0)
						{
							requestedProps &= ~tempProps;
						}

						// on edit portions of tool dont 
						// use ImageHAlign.left because it will look odd
						if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0
							&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ))
						{
							appearance.ImageHAlign = HAlign.Center;
							requestedProps &= ~AppearancePropFlags.ImageHAlign;
						}

						// Uses the Tool phase rather than Initial, so edit-area tools take their
						// tool-level appearance before the defaults fill in.
						if ( resolutionOrder.UseControlInfo )
						{
							this.ResolveToolLevelAppearanceHelper( AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps,
								phaseInfo.UseLargeImages, ownerIsMenuArea, ownerIsRibbonGroup );
						}
					}

					// Runs for every tool in the Initial phase, whether or not it has an edit
					// area, while the masked flags are still held out.
					this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps );

					// don't forget to reset the tempProps so they can come into action in the Tool phase
					requestedProps |= tempProps;
					break;
				// Hot-tracked role state, then tool-level hot-track appearance, then hot-track
				// appearances from the nearest owner outward to manager settings, and finally
				// defaults.
				case AppearanceResolutionPhase.HotTrack:

					if ( resolutionOrder.UseStyleBefore )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

					if ( resolutionOrder.UseControlInfo )
					{
						ResolveToolLevelAppearanceHelper( 
							phaseInfo.Phase, ref appearance, ref requestedProps,
							phaseInfo.UseLargeImages, ownerIsMenuArea, ownerIsRibbonGroup );

						if ( ownerSettings != null && ownerSettings.HasHotTrackAppearance )
							ownerSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

						if (ownerParentSettings != null && ownerParentSettings.HasHotTrackAppearance )
							ownerParentSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);

						if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasHotTrackAppearance)
							ownerGrandparentSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);

						if ( managerSettings != null && managerSettings.HasHotTrackAppearance )
							managerSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

					}

					if ( resolutionOrder.UseStyleAfter )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

					this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps );
					break;
				// Mirrors the HotTrack case with the Pressed role state and the pressed
				// appearances, in the same nearest-first order.
				case AppearanceResolutionPhase.Pressed:

					if ( resolutionOrder.UseStyleBefore )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

					if ( resolutionOrder.UseControlInfo )
					{
						this.ResolveToolLevelAppearanceHelper( 
							phaseInfo.Phase, ref appearance, ref requestedProps,
							phaseInfo.UseLargeImages, ownerIsMenuArea, ownerIsRibbonGroup );

						if ( ownerSettings != null && ownerSettings.HasPressedAppearance )
							ownerSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );

						if (ownerParentSettings != null && ownerParentSettings.HasPressedAppearance )
							ownerParentSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);

						if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasPressedAppearance)
							ownerGrandparentSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);

						if ( managerSettings != null && managerSettings.HasPressedAppearance )
							managerSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );
					}

					if ( resolutionOrder.UseStyleAfter )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

					this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps );
					break;
				// The Active role state is used only when DrawAsActive is set and style roles are
				// enabled either before or after. Because it runs ahead of the defaults, the
				// active style wins over them.
				case AppearanceResolutionPhase.Tool:

					if ( phaseInfo.DrawAsActive )
					{
						if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
							uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Active );
					}

					// In this phase defaults come before the normal-state role and the tool-level
					// helper, so those only fill what the defaults left open. UseStyleAfter is not
					// consulted in Normal state here.
					this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps );

					if ( resolutionOrder.UseStyleBefore )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					if ( resolutionOrder.UseControlInfo )
					{
						this.ResolveToolLevelAppearanceHelper( 
							phaseInfo.Phase, ref appearance, ref requestedProps,
							phaseInfo.UseLargeImages, ownerIsMenuArea, ownerIsRibbonGroup );
					}
					break;
				case AppearanceResolutionPhase.ToolOwner:

					if ( resolutionOrder.UseControlInfo )
					{
						// For ribbon-group owners, the flags in this mask are held back from the
						// owner, parent and grandparent tool appearances. They are restored before
						// manager settings, so those properties can only come from manager
						// settings or later.
						AppearancePropFlags ribbonGroupProps = 0;

						if ( this.OwnerIsRibbonGroup )
						{
							ribbonGroupProps = requestedProps & (AppearancePropFlags)0x2000000L;
							requestedProps &= ~ribbonGroupProps;
						}

						if ( ownerSettings != null && ownerSettings.HasToolAppearance )
							ownerSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps );

						if (ownerParentSettings != null && ownerParentSettings.HasToolAppearance )
							ownerParentSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);

						if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasToolAppearance)
							ownerGrandparentSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);

						requestedProps |= ribbonGroupProps;

						if ( managerSettings != null && managerSettings.HasToolAppearance )
							managerSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps );
					}

					if ( resolutionOrder.UseStyleAfter )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					// Defaults apply at this point only for toolbar owners or owners whose
					// settings are ribbon group settings.
					if ( phaseInfo.ToolbarSettingsBase != null || phaseInfo.OwnerSettings is RibbonGroupSettings )
						this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps );

					// The flags in this mask are hidden from the owner role and the owner's
					// general Appearance, then restored, so those sources cannot supply them. If
					// requestedProps has no flag inside the mask, ownerProps is 0 and nothing is
					// hidden.
					AppearancePropFlags ownerProps = requestedProps & (AppearancePropFlags)0xF1C113C01L;
					requestedProps &= ~ownerProps;

					if ( resolutionOrder.UseStyleBefore && phaseInfo.OwnerUIRole != null )
						phaseInfo.OwnerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					if ( resolutionOrder.UseControlInfo && ownerSettings != null && ownerSettings.HasAppearance )
						ownerSettings.Appearance.MergeData( ref appearance, ref requestedProps );

					if ( resolutionOrder.UseStyleAfter && phaseInfo.OwnerUIRole != null )
						phaseInfo.OwnerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					requestedProps |= ownerProps;

					// Menu-area owners get their defaults only after the owner's own appearance
					// has been merged.
					if ( phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea )
						this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps );
					break;
				// Last phase: general appearances of owner parent, grandparent and manager
				// settings, then the manager's own Appearance, then defaults. With UseControlInfo
				// set, phaseInfo.Manager must be non-null because it is dereferenced without a
				// check.
				case AppearanceResolutionPhase.Final:
					
					if ( resolutionOrder.UseControlInfo )
					{
						if (ownerParentSettings != null && ownerParentSettings.HasAppearance )
							ownerParentSettings.Appearance.MergeData(ref appearance, ref requestedProps);
						
						if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasAppearance)
							ownerGrandparentSettings.Appearance.MergeData(ref appearance, ref requestedProps);

						if ( managerSettings != null && managerSettings.HasAppearance )
							managerSettings.Appearance.MergeData( ref appearance, ref requestedProps );

						if ( manager.HasAppearance )
							manager.Appearance.MergeData( ref appearance, ref requestedProps );
					}

					this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps );
					break;
			}
		}

		/// <summary>
		/// Merges EditAppearance from owner, owner parent, owner grandparent and manager settings,
		/// nearest first, skipping null settings or those without one. It returns at once when
		/// control settings are excluded from the resolution order.
		/// </summary>
		internal virtual void InitializeEditAreaAppearance(
			ref ResolveAppearancePhaseInfo phaseInfo,
			ref Infragistics.Win.AppearanceData appearance,
			ref AppearancePropFlags	requestedProps )
		{
			if ( !phaseInfo.ResolutionOrder.UseControlInfo  )
				return;

			SettingsBase settings, managerSettings, ownerParentSettings, ownerGrandParentSettings;

			settings = phaseInfo.OwnerSettings;
			managerSettings = phaseInfo.ManagerSettings;
			ownerParentSettings = phaseInfo.OwnerParentSettings;
			ownerGrandParentSettings = phaseInfo.OwnerGrandparentSettings;

			if ( settings != null && settings.HasEditAppearance )
				settings.EditAppearance.MergeData( ref appearance, ref requestedProps);

			if (ownerParentSettings != null && ownerParentSettings.HasEditAppearance )
				ownerParentSettings.EditAppearance.MergeData(ref appearance, ref requestedProps);

			if (ownerGrandParentSettings != null && ownerGrandParentSettings.HasEditAppearance )
				ownerGrandParentSettings.EditAppearance.MergeData(ref appearance, ref requestedProps);

			if ( managerSettings != null && managerSettings.HasEditAppearance )
				managerSettings.EditAppearance.MergeData( ref appearance, ref requestedProps);
		}

		#endregion // ResolveAppearancePhase
	}

	#endregion // ToolBase 
}
